/// <summary>
/// Run-wide flags, all false until Program sets them by name.
/// </summary>
public class Boost
{
	public static bool moreHealth;

	public static bool doublecoin;

	public static bool shortgun;

	public static bool superpower;

	public static bool motor;
}
