/*
 * Per-mission counters; AddValue starts a missing mission from zero before adding.
 */
using System.Collections.Generic;

public class MissionCTL
{
	public static MissionCTL Current = new MissionCTL();

	public Dictionary<EMission, int> progress = new Dictionary<EMission, int>();

	public void AddValue(EMission mission, int value)
	{
		progress[mission] = progress.GetValueOrDefault(mission) + value;
	}
}
