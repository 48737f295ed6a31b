/*
 * UI hooks used by game code. PostEvent writes its four values to the debug log. Combo and
 * SetMoreHealth show text through GameController; the text for SetMoreHealth appears 3 units above
 * the player. The revive panel is shown by PanelRevive and hidden by Revive.
 */
using UnityEngine;

public class UIControler : MonoBehaviour
{
	public GameObject startBonus;

	public GameObject panelRevive;

	public void PostEvent(string category, string action, string label, int value)
	{
		Debug.Log("event: " + category + ", " + action + ", " + label + ", " + value);
	}

	public void Combo(int count, Vector3 point)
	{
		GameController.instance.CreateText("Combo x" + count, point);
	}

	public void SetMoreHealth()
	{
		GameController.instance.CreateText("+10", Player.instance.transform.position + Vector3.up * 3f);
	}

	public void PanelRevive()
	{
		panelRevive.SetActive(true);
	}

	public void Revive()
	{
		panelRevive.SetActive(false);
		// Health is set back to its maximum before Player.Revive runs.
		Player.instance.health = Player.instance.healthMaximun;
		Player.instance.Revive();
	}
}
