/*
 * Holds the run's shared state as a singleton that Awake assigns: coins, speed, collected
 * characters and a list of target objects. CreateText spawns a named object with a Text showing
 * the given string. GetObjectPool picks the nearest active listed object ahead of a position,
 * within a distance. It deactivates that object, drops it from the list and returns it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public static GameController instance;

	public static int attack;

	public bool istutorial;

	public bool tutorialJump;

	public bool tutorialDoubleJump;

	public bool tutorialSwitchWeapon;

	public int coin;

	public int characters;

	public float speed = 6f;

	public List<GameObject> objects = new List<GameObject>();

	private void Awake()
	{
		instance = this;
	}

	public void CreateText(string text, Vector3 position)
	{
		GameObject obj = new GameObject("text");
		obj.transform.position = position;
		obj.AddComponent<Text>().text = text;
	}

	public void DestroyObject(GameObject obj, int kind, int comboIndex)
	{
		obj.SetActive(false);
		// Once removed from the list, the object can't be picked again.
		objects.Remove(obj);
	}

	public void ColectCharacters()
	{
		characters++;
	}

	public GameObject GetObjectPool(Vector3 position, float distance)
	{
		GameObject nearest = null;
		foreach (GameObject obj in objects)
		{
			float ahead = obj.transform.position.x - position.x;
			// For example, from x = 0 with distance 5 and objects at x = 3 and x = 4, it picks x =
			// 3. An object exactly at x = 0 is not ahead and is skipped.
			if (obj.activeSelf && ahead > 0f && ahead <= distance && (nearest == null || obj.transform.position.x < nearest.transform.position.x))
			{
				nearest = obj;
			}
		}
		if (nearest != null)
		{
			DestroyObject(nearest, 0, 0);
		}
		return nearest;
	}
}
