// Stand-in for Unity's Rigidbody2D, written for this project: gravity and velocity move it each frame; it collides with nothing.
namespace UnityEngine;

public class Rigidbody2D : Component
{
	public Vector2 velocity;

	public void AddForce(Vector2 force)
	{
		velocity = velocity + force * Time.deltaTime;
	}

	public void AddForceAtPosition(Vector2 force, Vector2 position)
	{
		AddForce(force);
	}

	internal void Step()
	{
		velocity.y -= 9.81f * Time.deltaTime;
		transform.position += new Vector3(velocity.x, velocity.y) * Time.deltaTime;
	}
}
