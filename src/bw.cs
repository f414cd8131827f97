/*
 * Maps an XP total to one of sixteen levels, 0 to 15, and their titles, with LevelToScore giving
 * back the lowest score that reaches each level.
 */
using UnityEngine;

public class bw : MonoBehaviour 
{
	public string ScoreToTitle (int i) {
		// Uses the same thresholds as ScoreToLevel, so the result equals
		// LevelToTitle(ScoreToLevel(i)).
		return i>=500 ? (i>=1000 ? (i>=2500 ? (i>=5000 ? (i>=10000 ? (i>=20000 ? (i>=35000 ? (i>=55000 ? (i>=80000 ? (i>=100000 ? (i>=150000 ? (i>=200000 ? (i>=250000 ? (i>=350000 ? (i>=500000 ? LevelToTitle(15) : LevelToTitle (14)):LevelToTitle(13)):LevelToTitle(12)):LevelToTitle(11)):LevelToTitle(10)):LevelToTitle(9)):LevelToTitle(8)):LevelToTitle(7)):LevelToTitle(6)):LevelToTitle(5)):LevelToTitle(4)):LevelToTitle(3)):LevelToTitle(2)):LevelToTitle(1)):LevelToTitle(0);
	}
	
	public int ScoreToLevel (int i) {
		// The first threshold not reached sets the level: 12000 passes 10000 but fails 20000,
		// giving 5, and any score under 500, negatives included, gives 0.
		return i>=500 ? (i>=1000 ? (i>=2500 ? (i>=5000 ? (i>=10000 ? (i>=20000 ? (i>=35000 ? (i>=55000 ? (i>=80000 ? (i>=100000 ? (i>=150000 ? (i>=200000 ? (i>=250000 ? (i>=350000 ? (i>=500000 ?15 : 14):13):12):11):10):9):8):7):6):5):4):3):2):1):0;
	}
	
	/// <summary>
	/// Returns 0 for any level outside 0 to 15, the same value as level 0.
	/// </summary>
	public float LevelToScore(int i)	{
		if(i==0) return 0; 
		else if(i==1) return 500;
		else if(i==2) return 1000;
		else if(i==3) return 2500;
		else if(i==4) return 5000;
		else if(i==5) return 10000;
		else if(i==6) return 20000;
		else if(i==7) return 35000;
		else if(i==8) return 55000;
		else if(i==9) return 80000;
		else if(i==10) return 100000;
		else if(i==11) return 150000;
		else if(i==12) return 200000;
		else if(i==13) return 250000;
		else if(i==14) return 350000;
		else if(i==15) return 500000;
		else return 0;
	}

	/// <summary>
	/// Returns null for any level outside 0 to 15.
	/// </summary>
	public string LevelToTitle(int i)	{
		if(i==0) return "rookie"; 
		else if(i==1) return "freshman";
		else if(i==2) return "dani san";
		else if(i==3) return "graduate";
		else if(i==4) return "the man";
		else if(i==5) return "the bawss";
		else if(i==6) return "sex symbol";
		else if(i==7) return "rock star";
		else if(i==8) return "king of pop";
		else if(i==9) return "boogie man";
		else if(i==10) return "chick hero";
		else if(i==11) return "super hero";
		else if(i==12) return "seagull";
		else if(i==13) return "norries";
		else if(i==14) return "mr.president";
		else if(i==15) return "ace of space";
		else return null;
	}
}
