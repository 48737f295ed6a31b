// Stand-in for Unity's UI Image, written for this project.
namespace UnityEngine.UI;

public class Image : Behaviour
{
	public float fillAmount;
	public Sprite sprite;
}
