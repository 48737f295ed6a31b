// Stand-in for Unity's Quaternion, written for this project: nothing here rotates, so it holds no angle.
namespace UnityEngine;

public struct Quaternion
{
	public static Quaternion identity => new Quaternion();

	public static Quaternion Euler(Vector3 euler) => new Quaternion();
}
