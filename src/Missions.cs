/*
 * Tracks progress on the four objectives of the current mission, all kept in PlayerPrefs under
 * "currentMission_Obj1" to "currentMission_Obj4". Start loads them. ReportEvent adds to any
 * matching objective and saves the higher progress back. RefreshRoutine checks one objective per
 * pass, and a finished objective shows a popup. When all four are complete, NextMission pays the
 * reward and copies the next numbered mission into the current slots. Event types 1, 3, 4 and 999
 * also advance stored achievements.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Missions : MonoBehaviour
{
	public GameObject missionsPopup;

	public TextMesh missionsPopText;

	private Transform missionsPopupT;

	public TextMesh achPopText;

	public GameObject achPopup;

	private GameGod gamegod;

	private bool truth;

	private int thisInt;

	public Objective[] objectivesUI;

	public int ach;

	public int ach1;

	public int ach2;

	public int achGoal;

	public bool achComplete;

	public float achCount;

	public string achName;

	public string achID;

	private int currentMissionN;

	private int[] objectiveID;

	private int[] goal;

	private string[] title;

	private int[] numberOf;

	private int[] variable1ID;

	private int[] variable2ID;

	private int[] goalType;

	private int[] complete;

	private int[] oneRun;

	private int[] resets;

	private int[] initialNumberOf;

	private int nothing;

	private int score;

	private int coins;

	private int chicks;

	private int kills;

	private int letters;

	private int shipCoins;

	private int offGroundTime;

	private int basketBall;

	private int purchase;

	private int swapChick;

	private int tutorial;

	private int airdrop;

	/// <summary>
	/// Shared loop counter used by several methods; ReportEvent resets it after ReportAchievement
	/// has moved it, so that order must stay.
	/// </summary>
	private int i;

	private float interval;

	private int lastObj;

	private bool ticket;

	public bool run;

	public TextMesh thetitle;

	public GameCenterSingleton gc;

	/// <summary>
	/// All per-objective arrays hold exactly four slots, which matches the fixed loops of four
	/// elsewhere.
	/// </summary>
	public Missions()
	{
		objectiveID = new int[4];
		goal = new int[4];
		title = new string[4];
		numberOf = new int[4];
		variable1ID = new int[4];
		variable2ID = new int[4];
		goalType = new int[4];
		complete = new int[4];
		oneRun = new int[4];
		resets = new int[4];
		initialNumberOf = new int[4];
		// Named event type codes 1 to 12; ReportEvent compares typeOf against the stored objective
		// IDs directly.
		score = 1;
		coins = 2;
		chicks = 3;
		kills = 4;
		letters = 5;
		shipCoins = 6;
		offGroundTime = 7;
		basketBall = 8;
		purchase = 9;
		swapChick = 10;
		tutorial = 11;
		airdrop = 12;
	}

	/// <summary>
	/// GetCurrentMission runs before gamegod and missionsPopupT are set, and RefreshItem needs
	/// both, so the coroutine starts last.
	/// </summary>
	public virtual void Start()
	{
		GetCurrentMission();
		interval = 3f;
		run = true;
		gamegod = GameGod.instance;
		missionsPopupT = missionsPopup.transform;
		StartCoroutine(RefreshRoutine());
	}

	/// <summary>
	/// Cycles lastObj through 0..3, one objective per pass. It waits 3 seconds after a true result
	/// and 1 second otherwise, counting time down frame by frame.
	/// </summary>
	public virtual IEnumerator RefreshRoutine()
	{
		while (run)
		{
			if (!(interval <= 0f))
			{
				interval -= Time.deltaTime;
			}
			else if (RefreshItem(lastObj))
			{
				lastObj++;
				if (lastObj > 3)
				{
					lastObj = 0;
				}
				interval = 3f;
			}
			else
			{
				lastObj++;
				if (lastObj > 3)
				{
					lastObj = 0;
				}
				interval = 1f;
			}
			yield return null;
		}
	}

	public virtual void GetCurrentMission()
	{
		thetitle.text = PlayerPrefs.GetString("currentMission_Title");
		i = 0;
		while (i < 4)
		{
			objectiveID[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1));
			goalType[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_GoalType");
			resets[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_Resets");
			title[i] = PlayerPrefs.GetString("currentMission_Obj" + (i + 1) + "_Title");
			variable1ID[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_Var1");
			variable2ID[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_Var2");
			complete[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_complete");
			goal[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_goal");
			numberOf[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_numberOf");
			// Progress as loaded; objectives with Resets set restart from this value on each
			// matching event.
			initialNumberOf[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_numberOf");
			oneRun[i] = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_OneRun");
			i++;
		}
	}

	/// <summary>
	/// Objectives marked OneRun are skipped here. Stored progress only ever rises. For example, a
	/// stored 4 is kept if the run reached 3, and replaced if it reached 6.
	/// </summary>
	public virtual void SaveAndClearMissionProgress()
	{
		i = 0;
		thisInt = 0;
		for (; i < 4; i++)
		{
			if (oneRun[i] != 1)
			{
				thisInt = PlayerPrefs.GetInt("currentMission_Obj" + (i + 1) + "_numberOf");
				if (thisInt < numberOf[i])
				{
					PlayerPrefs.SetInt("currentMission_Obj" + (i + 1) + "_numberOf", numberOf[i]);
				}
			}
		}
	}

	/// <summary>
	/// Marks the objective complete both in memory and in PlayerPrefs, so the popup fires once per
	/// objective.
	/// </summary>
	public virtual bool RefreshItem(int e)
	{
		if (numberOf[e] >= goal[e] && complete[e] == 0)
		{
			complete[e] = 1;
			PlayerPrefs.SetInt("currentMission_Obj" + (e + 1) + "_complete", 1);
			missionsPopText.text = title[e];
			missionsPopup.animation.Play();
			gamegod.LegendTurnOff();
			if (complete[0] == 1 && complete[1] == 1 && complete[2] == 1 && complete[3] == 1)
			{
				NextMission();
			}
		}
		return false;
	}

	/// <summary>
	/// Pays the finished mission's reward and makes the next one current; 16 is the last.
	/// </summary>
	public virtual void NextMission()
	{
		PlayerPrefs.SetInt("MyMoney", PlayerPrefs.GetInt("MyMoney") + PlayerPrefs.GetInt("currentMission_Reward"));
		int n = PlayerPrefs.GetInt("currentMission_N");
		// At mission 16 the reward is still paid, but no further mission is loaded.
		if (n < 16)
		{
			MakeCurrent(n + 1);
			GetCurrentMission();
		}
	}

	/// <summary>
	/// Copies mission n of the table into the current-mission slots, with no progress. A mission
	/// without a word gets "none", as the table writes for the others.
	/// </summary>
	public static void MakeCurrent(int n)
	{
		string mission = "Mission" + n;
		PlayerPrefs.SetInt("currentMission_N", n);
		PlayerPrefs.SetString("currentMission_Title", PlayerPrefs.GetString(mission + "_Title"));
		PlayerPrefs.SetString("currentMission_Word", PlayerPrefs.GetString(mission + "_Word", "none"));
		PlayerPrefs.SetInt("currentMission_Reward", PlayerPrefs.GetInt(mission + "_Reward"));
		for (int k = 1; k <= 4; k++)
		{
			string from = mission + "_Obj" + k;
			string to = "currentMission_Obj" + k;
			PlayerPrefs.SetInt(to, PlayerPrefs.GetInt(from));
			foreach (string field in new string[] { "_Var1", "_Var2", "_goal", "_GoalType", "_OneRun", "_Resets" })
			{
				PlayerPrefs.SetInt(to + field, PlayerPrefs.GetInt(from + field));
			}
			PlayerPrefs.SetString(to + "_Title", PlayerPrefs.GetString(from + "_Title"));
			PlayerPrefs.SetString(to + "_Tip", PlayerPrefs.GetString(from + "_Tip"));
			// Completion and progress start at zero, so the next GetCurrentMission shows a fresh
			// mission.
			PlayerPrefs.SetInt(to + "_complete", 0);
			PlayerPrefs.SetInt(to + "_numberOf", 0);
		}
	}

	/// <summary>
	/// Sets completion only in memory, with no popup and no save.
	/// </summary>
	public virtual void RefreshList()
	{
		i = 0;
		for (; i < 4; i++)
		{
			if (numberOf[i] >= goal[i])
			{
				complete[i] = 1;
			}
		}
	}

	public virtual void RefreshListToShow()
	{
		i = 0;
		for (; i < 4; i++)
		{
			if (numberOf[i] >= goal[i])
			{
				complete[i] = 1;
			}
			// objectivesUI needs at least four entries.
			objectivesUI[i].CurrentRefresh(numberOf[i], complete[i]);
		}
	}

	public virtual void ClosePopup()
	{
		// Each call moves the popup another 100 units down in world y; it does not restore a fixed
		// position.
		missionsPopup.animation.Stop();
		Vector3 position = missionsPopupT.position;
		position.y = missionsPopupT.position.y - 100f;
		missionsPopupT.position = position;
	}

	public virtual void ReportEvent(int typeOf, int arg1, int arg2, int howMuch)
	{
		switch (typeOf)
		{
		case 3:
		case 4:
		case 1:
		case 999:
			ReportAchievement(typeOf, arg1, arg2, howMuch);
			break;
		}
		i = 0;
		while (i < 4)
		{
			ticket = true;
			if (objectiveID[i] == typeOf && complete[i] == 0)
			{
				// A zero Var means no condition. Var1 is tested with the objective's goalType,
				// while Var2 always needs equality.
				if (variable1ID[i] != 0 && !ValidateCondition(arg1, variable1ID[i], goalType[i]))
				{
					ticket = false;
				}
				if (variable2ID[i] != 0 && !ValidateCondition(arg2, variable2ID[i], 0))
				{
					ticket = false;
				}
				if (ticket)
				{
					// Example with Resets set: a loaded value of 5 and two events of 2 give 7 each
					// time, not 9.
					if (resets[i] != 0)
					{
						numberOf[i] = initialNumberOf[i];
					}
					numberOf[i] += howMuch;
				}
			}
			i++;
		}
		// Saving after every event lets progress survive without a separate save step.
		SaveAndClearMissionProgress();
	}

	public virtual void ReportAchievement(int typeOf, int arg1, int arg2, int howMuch)
	{
		i = 1;
		int num = PlayerPrefs.GetInt("AchNumber") + 1;
		ach = 0;
		ach1 = 0;
		ach2 = 0;
		achGoal = 0;
		achComplete = false;
		achCount = 0f;
		achName = string.Empty;
		achID = string.Empty;
		// Visits achievements 1 through AchNumber; none are visited when AchNumber is 0.
		while (i < num)
		{
			ticket = true;
			achComplete = false;
			achName = "Ach" + i;
			ach = PlayerPrefs.GetInt(achName);
			ach1 = PlayerPrefs.GetInt(achName + "_Var1");
			achComplete = PlayerPrefs.GetInt(achName + "_complete") == 1;
			if (ach == typeOf && !achComplete)
			{
				if (ach1 != 0 && !ValidateCondition(arg1, ach1, 0))
				{
					ticket = false;
				}
				if (ticket)
				{
					// Var2 is read only when the Var1 check has passed.
					ach2 = PlayerPrefs.GetInt(achName + "_Var2");
					if (ach2 != 0 && !ValidateCondition(arg2, ach2, 0))
					{
						ticket = false;
					}
				}
				if (ticket)
				{
					achID = PlayerPrefs.GetString(achName + "_ID");
					// The count is stored under the achievement's ID rather than its "AchN" name,
					// so entries sharing an ID share one counter. For example, a count of 2 with a
					// goal of 3 becomes 3 and completes.
					achCount = PlayerPrefs.GetInt(achID + "_numberOf") + 1;
					PlayerPrefs.SetInt(achID + "_numberOf", (int)achCount);
					if (PlayerPrefs.GetInt(achID + "_numberOf") >= PlayerPrefs.GetInt(achID + "_goal"))
					{
						achPopText.text = PlayerPrefs.GetString(achName + "_name");
						achPopup.animation.Play();
						PlayerPrefs.SetInt(achName + "_complete", 1);
					}
					print("Achievement - " + achCount + " " + achID);
				}
			}
			i++;
		}
	}

	/// <summary>
	/// cond 0 means equal, 1 means arg &gt;= rule, and 2 means arg &lt;= rule. Any other cond
	/// returns false. For example, arg 5, rule 3, cond 1 gives true.
	/// </summary>
	public virtual bool ValidateCondition(int arg, int rule, int cond)
	{
		truth = false;
		switch (cond)
		{
		case 0:
			if (arg == rule)
			{
				truth = true;
			}
			break;
		case 1:
			if (arg >= rule)
			{
				truth = true;
			}
			break;
		case 2:
			if (arg <= rule)
			{
				truth = true;
			}
			break;
		}
		return truth;
	}
}
