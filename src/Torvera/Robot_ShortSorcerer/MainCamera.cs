/*
 * Moves the camera right by speed × deltaTime each Update and publishes its position statically.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
	public static Vector3 position;

	private void Update()
	{
		transform.position += Vector3.right * GameController.instance.speed * Time.deltaTime;
		position = transform.position;
	}
}
