/*
 * Counts kills, and when "bloodMoney" is 1 at Start, calls GameGod.BloodMoney on every kill.
 */
using UnityEngine;
[System.Serializable]

public class KillCounter : MonoBehaviour {
	public int myKills;
	public GameGod gameGod;
	bool bloodMoney;
	
	// Use this for initialization
	public virtual void Start () {
		if(PlayerPrefs.GetInt("bloodMoney")==1)
		{
			gameGod=GameGod.instance;
			bloodMoney=true;
		}
	}
	
	public virtual void OneMoreKill () {
		myKills++;
		if (bloodMoney) gameGod.BloodMoney();
	}
}
