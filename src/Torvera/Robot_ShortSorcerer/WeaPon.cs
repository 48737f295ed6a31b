/// <summary>
/// Per-level weapon stats; each getter reads its array at index lv.
/// </summary>
public class WeaPon
{
	public int lv;

	public float[] reload;

	public float[] range;

	public float[] flipSize;

	public float GetValueReload()
	{
		return reload[lv];
	}

	public float GetValueRange()
	{
		return range[lv];
	}

	public float GetValueFlipSize()
	{
		return flipSize[lv];
	}
}
