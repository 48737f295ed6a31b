// Stand-in for Unity's Collider2D, written for this project: a box of this size around its object's position.
namespace UnityEngine;

public class Collider2D : Behaviour
{
	public Vector2 size;
}
