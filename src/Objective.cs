using UnityEngine;

/// <summary>
/// One row of the pause menu's mission list.
/// </summary>
[System.Serializable]
public class Objective : MonoBehaviour
{
	// Which of the current mission's objectives (1 to 4) this row shows.
	public int number = 1;
	public TextMesh progress;
	public Renderer check;

	public virtual void CurrentRefresh(int numberOf, int complete)
	{
		string key = "currentMission_Obj" + number;
		int goal = PlayerPrefs.GetInt(key + "_goal");
		// A completed one may have counted past its goal.
		progress.text = PlayerPrefs.GetString(key + "_Title") + " " + (complete == 1 ? goal : Mathf.Min(numberOf, goal)) + "/" + goal;
		check.enabled = complete == 1;
	}
}
