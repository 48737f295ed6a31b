// Stand-in for Unity's Input, written for this project: the host presses keys for the next frame.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
	private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
	private static HashSet<KeyCode> down = new HashSet<KeyCode>();

	public static void Press(KeyCode key)
	{
		pressed.Add(key);
	}

	public static bool GetKeyDown(KeyCode key)
	{
		return down.Contains(key);
	}

	/// <summary>
	/// Any index works here; Unity throws past touchCount.
	/// </summary>
	public static Touch GetTouch(int index)
	{
		return new Touch { fingerId = index };
	}

	internal static void Next()
	{
		down = pressed;
		pressed = new HashSet<KeyCode>();
	}

	internal static void Clear()
	{
		pressed.Clear();
		down.Clear();
	}
}
