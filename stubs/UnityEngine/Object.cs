// Stand-in for Unity's UnityEngine.Object, written for this project.
namespace UnityEngine;

public class Object
{
	/// <summary>
	/// Rotation is ignored and children aren't cloned, unlike Unity.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject clone = new GameObject(original.name + "(Clone)");
		clone.tag = original.tag;
		clone.layer = original.layer;
		foreach (Component component in original.components)
		{
			if (!(component is Transform))
			{
				clone.Attach(component.Copy());
			}
		}
		clone.transform.position = position;
		return clone;
	}

	public static T FindObjectOfType<T>() where T : class
	{
		foreach (GameObject obj in Engine.objects)
		{
			T found = obj.GetComponent<T>();
			if (obj.activeSelf && found != null)
			{
				return found;
			}
		}
		return null;
	}
}
