// Stand-in for Unity's EventSystem, written for this project: the host says whether the pointer is over the UI.
namespace UnityEngine.EventSystems;

public class EventSystem
{
	public static EventSystem current = new EventSystem();
	public bool overGameObject;

	public bool IsPointerOverGameObject(int pointerId)
	{
		return overGameObject;
	}
}
