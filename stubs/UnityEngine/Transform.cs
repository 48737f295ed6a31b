// Stand-in for Unity's Transform, written for this project: positions only, no rotation or scale.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	public Vector3 localPosition;
	private List<Transform> children = new List<Transform>();

	public Transform parent { get; private set; }

	public Vector3 position
	{
		get { return parent == null ? localPosition : parent.position + localPosition; }
		set { localPosition = parent == null ? value : value - parent.position; }
	}

	public void SetParent(Transform parent, bool worldPositionStays)
	{
		Vector3 world = position;
		this.parent?.children.Remove(this);
		this.parent = parent;
		parent?.children.Add(this);
		if (worldPositionStays)
		{
			position = world;
		}
	}

	/// <summary>
	/// A bad index throws ArgumentOutOfRangeException here rather than Unity's UnityException.
	/// </summary>
	public Transform GetChild(int index)
	{
		return children[index];
	}
}
