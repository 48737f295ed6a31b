// Stand-in for Unity's Physics2D, written for this project: rays cast against the boxes of active Collider2Ds.
using System.Collections.Generic;

namespace UnityEngine;

public static class Physics2D
{
	private static HashSet<int> ignored = new HashSet<int>();

	public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
	{
		int pair = 1 << layer1 | 1 << layer2;
		if (ignore)
		{
			ignored.Add(pair);
		}
		else
		{
			ignored.Remove(pair);
		}
	}

	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
	{
		RaycastHit2D[] hits = RaycastAll(origin, direction, distance, layerMask);
		return hits.Length > 0 ? hits[0] : new RaycastHit2D();
	}

	/// <summary>
	/// The default mask of -1 includes every layer; Unity's default mask leaves out Ignore Raycast.
	/// </summary>
	public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
	{
		Vector2 unit = direction.normalized;
		List<RaycastHit2D> hits = new List<RaycastHit2D>();
		foreach (GameObject obj in Engine.objects)
		{
			Collider2D box = obj.GetComponent<Collider2D>();
			float near = 0f;
			float far = distance;
			if (obj.activeSelf && box != null && box.enabled && (layerMask & 1 << obj.layer) != 0
				&& Slab(origin.x, unit.x, obj.transform.position.x, box.size.x / 2f, ref near, ref far)
				&& Slab(origin.y, unit.y, obj.transform.position.y, box.size.y / 2f, ref near, ref far))
			{
				hits.Add(new RaycastHit2D { collider = box, point = origin + unit * near, distance = near });
			}
		}
		hits.Sort((a, b) => a.distance.CompareTo(b.distance));
		return hits.ToArray();
	}

	private static bool Slab(float origin, float direction, float center, float half, ref float near, ref float far)
	{
		if (System.Math.Abs(direction) < 1e-6f)
		{
			return System.Math.Abs(origin - center) <= half;
		}
		float a = (center - half - origin) / direction;
		float b = (center + half - origin) / direction;
		near = System.Math.Max(near, System.Math.Min(a, b));
		far = System.Math.Min(far, System.Math.Max(a, b));
		return near <= far;
	}
}
