// Stand-in for Unity's Touch, written for this project.
namespace UnityEngine;

public struct Touch
{
	public int fingerId;
}
