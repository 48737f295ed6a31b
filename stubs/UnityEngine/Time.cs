// Stand-in for Unity's Time, written for this project: a fixed frame time, scaled.
namespace UnityEngine;

public static class Time
{
	public static float timeScale = 1f;
	public static float time;

	public static float deltaTime => Engine.frameTime * timeScale;
}
