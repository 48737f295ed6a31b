// Stand-in for Unity's MonoBehaviour, written for this project: coroutines and Invoke run in Engine.Frame.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	internal bool started;

	public Coroutine StartCoroutine(IEnumerator routine)
	{
		Coroutine coroutine = new Coroutine(routine);
		coroutine.Step();
		Engine.coroutines.Add(coroutine);
		return coroutine;
	}

	public void StopCoroutine(IEnumerator routine)
	{
		foreach (Coroutine coroutine in Engine.coroutines)
		{
			if (coroutine.routine == routine)
			{
				coroutine.done = true;
			}
		}
	}

	/// <summary>
	/// An unknown method name is skipped silently; Unity logs an error.
	/// </summary>
	public void Invoke(string methodName, float time)
	{
		StartCoroutine(Later(methodName, time));
	}

	private IEnumerator Later(string methodName, float time)
	{
		yield return new WaitForSeconds(time);
		Engine.Call(this, methodName);
	}
}
