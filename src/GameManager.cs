using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the objective dialog of a level step. GameController.ObjectiveDialogeOff closes it.
/// </summary>
public class GameManager : MonoBehaviour {
	public GameObject ObjectiveDialoge;
	public Text objectiveText;

	public void ShowLevelOneObjectiveOne()
	{
		ShowObjective ("Drive the cutter to the big stones and cut all three of them.");
	}
	public void ShowLevelOneObjective()
	{
		ShowObjective ("Load the stones into the dumper with the loader.");
	}
	void ShowObjective(string objective)
	{
		objectiveText.text = objective;
		ObjectiveDialoge.SetActive (true);
	}
}
