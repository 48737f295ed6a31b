// Stand-in for Unity's AudioSource, written for this project: it plays no sound and only knows whether it is playing.
namespace UnityEngine;

public class AudioSource : Behaviour
{
	public bool isPlaying { get; private set; }

	public void Play()
	{
		isPlaying = true;
	}

	public void Stop()
	{
		isPlaying = false;
	}
}
