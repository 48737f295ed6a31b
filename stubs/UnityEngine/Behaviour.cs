// Stand-in for Unity's Behaviour, written for this project.
namespace UnityEngine;

public class Behaviour : Component
{
	public bool enabled = true;
}
