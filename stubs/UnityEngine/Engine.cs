// Stand-in for the Unity engine's frame loop, written for this project: the host runs each frame and clears the world through it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine;

public static class Engine
{
	public const float frameTime = 0.02f;
	public static List<GameObject> objects = new List<GameObject>();
	internal static List<Coroutine> coroutines = new List<Coroutine>();
	internal static int frame;

	public static void Frame()
	{
		frame++;
		Input.Next();
		Time.time += Time.deltaTime;
		foreach (GameObject obj in objects.ToArray())
		{
			foreach (Component component in obj.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (obj.activeSelf && behaviour != null && behaviour.enabled)
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
					Call(behaviour, "Update");
				}
			}
		}
		foreach (Coroutine coroutine in coroutines.ToArray())
		{
			if (coroutine.Ready())
			{
				coroutine.Step();
			}
		}
		coroutines.RemoveAll(coroutine => coroutine.done);
		// Bodies move after every Update and coroutine here; Unity steps 2D physics in its
		// fixed-update phase, before Update.
		foreach (GameObject obj in objects.ToArray())
		{
			Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
			if (obj.activeSelf && body != null)
			{
				body.Step();
			}
		}
	}

	public static void Clear()
	{
		objects.Clear();
		coroutines.Clear();
		frame = 0;
		Time.time = 0f;
		Time.timeScale = 1f;
		Input.Clear();
		EventSystem.current = new EventSystem();
	}

	internal static void Call(object target, string methodName, params object[] args)
	{
		MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}
