// Stand-in for Unity's Color, written for this project: nothing is drawn, so it holds no channels.
namespace UnityEngine;

public struct Color
{
	public static Color red => new Color();
}
