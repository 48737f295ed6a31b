// Stand-in for Unity's PlayerPrefs, written for this project: an in-memory store.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
	private static HashSet<string> keys = new HashSet<string>();

	public static bool HasKey(string key)
	{
		return keys.Contains(key);
	}
}
