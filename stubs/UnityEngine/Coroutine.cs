// Stand-in for Unity's Coroutine, written for this project.
using System.Collections;

namespace UnityEngine;

public class Coroutine
{
	internal IEnumerator routine;
	internal bool done;
	private int frame;
	private float until;

	internal Coroutine(IEnumerator routine)
	{
		this.routine = routine;
	}

	internal bool Ready()
	{
		Coroutine inner = routine.Current as Coroutine;
		return !done && frame < Engine.frame && Time.time >= until && (inner == null || inner.done);
	}

	internal void Step()
	{
		done = !routine.MoveNext();
		frame = Engine.frame;
		// Only WaitForSeconds delays here, while Unity also honours its other yield instructions.
		WaitForSeconds wait = routine.Current as WaitForSeconds;
		until = wait == null ? 0f : Time.time + wait.seconds;
	}
}
