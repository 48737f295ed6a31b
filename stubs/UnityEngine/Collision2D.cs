// Stand-in for Unity's Collision2D, written for this project.
namespace UnityEngine;

public class Collision2D
{
	public GameObject gameObject;

	public Collision2D(GameObject gameObject)
	{
		this.gameObject = gameObject;
	}

	public Transform transform => gameObject.transform;
}
