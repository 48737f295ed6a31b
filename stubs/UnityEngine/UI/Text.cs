// Stand-in for Unity's UI Text, written for this project.
namespace UnityEngine.UI;

public class Text : Behaviour
{
	public string text;
}
