// Stand-in for Unity's WaitForSeconds, written for this project.
namespace UnityEngine;

public class WaitForSeconds
{
	internal float seconds;

	public WaitForSeconds(float seconds)
	{
		this.seconds = seconds;
	}
}
