// Stand-in for the Spine runtime's SkeletonAnimation, written for this project: it remembers what it is told to play and draws nothing.
using UnityEngine;

namespace Spine.Unity;

public class SkeletonAnimation : Behaviour
{
	public AnimationState state = new AnimationState();
	public float timeScale = 1f;
	public bool loop = true;
	public string initialSkinName;
	public string skin;

	public string AnimationName
	{
		get { return state.GetCurrent(0); }
		set { state.SetAnimation(0, value, loop); }
	}

	public void Reset()
	{
		skin = initialSkinName;
	}
}
