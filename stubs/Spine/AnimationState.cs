// Stand-in for the Spine runtime's AnimationState, written for this project: the animation set on each track.
using System.Collections.Generic;

namespace Spine;

public class AnimationState
{
	private Dictionary<int, string> tracks = new Dictionary<int, string>();

	public void SetAnimation(int trackIndex, string animationName, bool loop)
	{
		tracks[trackIndex] = animationName;
	}

	public string GetCurrent(int trackIndex)
	{
		return tracks.GetValueOrDefault(trackIndex);
	}
}
