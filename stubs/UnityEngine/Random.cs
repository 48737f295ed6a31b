// Stand-in for Unity's Random, written for this project.
namespace UnityEngine;

public static class Random
{
	private static System.Random random = new System.Random();

	public static int Range(int min, int max) => random.Next(min, max);

	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}
