// Stand-in for Unity's Component, written for this project.
namespace UnityEngine;

public class Component : Object
{
	/// <summary>
	/// A settable field here, while Unity's gameObject is a read-only property.
	/// </summary>
	public GameObject gameObject;

	public Transform transform => gameObject.transform;

	public string tag => gameObject.tag;

	public string name => gameObject.name;

	public T GetComponent<T>() where T : class
	{
		return gameObject.GetComponent<T>();
	}

	internal Component Copy()
	{
		return (Component)MemberwiseClone();
	}
}
