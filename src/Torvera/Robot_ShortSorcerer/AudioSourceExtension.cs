/*
 * Adds PlayClip, which just calls Play on the source.
 */
using UnityEngine;

public static class AudioSourceExtension
{
	public static void PlayClip(this AudioSource source)
	{
		source.Play();
	}
}
