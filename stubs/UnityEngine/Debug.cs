// Stand-in for Unity's Debug, written for this project: logs go to standard output, rays are not drawn.
namespace UnityEngine;

public static class Debug
{
	public static void Log(object message)
	{
		System.Console.WriteLine(message);
	}

	public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
	{
	}
}
