// Stand-in for Unity's RaycastHit2D, written for this project.
namespace UnityEngine;

public struct RaycastHit2D
{
	public Collider2D collider;
	public Vector2 point;
	public float distance;
}
