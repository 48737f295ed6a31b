// Stand-in for Unity's GameObject, written for this project.
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject : Object
{
	public string name;
	public string tag = "Untagged";
	public int layer;
	public Transform transform;
	internal List<Component> components = new List<Component>();

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public bool activeSelf { get; private set; } = true;

	public GameObject gameObject => this;

	public void SetActive(bool value)
	{
		activeSelf = value;
	}

	public T GetComponent<T>() where T : class
	{
		return components.Find(component => component is T) as T;
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T();
		Attach(component);
		return component;
	}

	internal void Attach(Component component)
	{
		component.gameObject = this;
		components.Add(component);
		Engine.Call(component, "Awake");
	}

	/// <summary>
	/// A missing receiver passes silently here; Unity logs an error.
	/// </summary>
	public void SendMessage(string methodName, object value)
	{
		foreach (Component component in components.ToArray())
		{
			Engine.Call(component, methodName, value);
		}
	}
}
