/// <summary>
/// Per-level stat tables. Each getter returns its array's entry at index lv, so lv must stay below
/// every array's length.
/// </summary>
public class Character
{
	public int lv;

	public int[] health;

	public float[] motor;

	public float[] tank;

	public float[] copter;

	public float[] power;

	public int GetValueHealth()
	{
		return health[lv];
	}

	public float GetValueMotor()
	{
		return motor[lv];
	}

	public float GetValueTank()
	{
		return tank[lv];
	}

	public float GetValueCopter()
	{
		return copter[lv];
	}

	public float GetvaluePower()
	{
		return power[lv];
	}
}
