/*
 * Shows the end-of-level results. Start reads the chick, coin and enemy counts from the shared
 * GameGod, computes a total score and adds three audio sources. The public steps then reveal each
 * count with its sound. Total banks coins and XP and reports a score tier. CheckScore compares the
 * total with the stored best for the current mode, saves and reports a new best, and opens menu 2.
 * Start must run before any of these steps, since they use its sources and counts.
 */
using UnityEngine;
using System.Collections;

public class LevelClear : MonoBehaviour
{
	public TextMesh chicksSavedT;
	public TextMesh coinsPickedT;
	public TextMesh badGuysDeadT;

	public TextMesh totalScoreT;

	int chicksSaved;
	int coinsPicked;
	int badGuysDead;
	int totalScore;
	
	int myLastLevel;

	public AudioClip coinSound;
	public AudioClip kissSound;
	public AudioClip squishSound;
	public AudioClip explosionSound;
	public AudioClip celebration;
	public AudioClip moscas;
	public AudioClip swoshSound;

	public GameObject levelUp;
	public TextMesh levelUpText;

	AudioSource audioSource;
	AudioSource audioSource2;
	AudioSource audioSource3;

	int myBestScore;

	public GameObject redExclamation;

	bool running=true;
	bool newBest;
	
	public GameObject confetti;

	public bw xpTools;

	string saveString;
	string gcString;

	GameGod gamegod;
	
	bool multiplayer;

	
	void Start()
	{

		gamegod=GameGod.instance;

		
		multiplayer=gamegod.multiplayer;
		if(multiplayer){
			saveString="BestScoreCoop";
			gcString="YOUR_COOP_LEADERBOARD_ID";
		}else{
			saveString="BestScore";
			gcString="YOUR_SINGLE_LEADERBOARD_ID";
		}
		
    	// Seeding the key with 0 means a first finished level with any positive total counts as a
    	// new best in CheckScore.
    	if(!PlayerPrefs.HasKey(saveString)) PlayerPrefs.SetInt(saveString, 0);

		chicksSaved=gamegod.ChicksSaved();
		coinsPicked=gamegod.CoinsPicked();
		badGuysDead=gamegod.BadGuysDead();

		// A chick is worth 1000, an enemy 200 and a coin 1, so 3 chicks, 150 coins and 5 enemies
		// give 3000 + 150 + 1000 = 4150.
		totalScore=(chicksSaved*1000) + coinsPicked + (badGuysDead*200);

		// Three separate sources let the sounds of consecutive steps overlap; each step reuses one
		// of them, replacing its clip.
		audioSource=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource2=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource3=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
		
		// The points objectives choose the mode by the number of players.
		gamegod.ReportEvent(1, totalScore, multiplayer ? 2 : 1);

	}
	
	
	public void Swosh()
	{
		audioSource3.clip=swoshSound;
		audioSource3.Play();
	}
	
	public void Chicks()
	{
		audioSource.clip=kissSound;
		audioSource.Play();
		chicksSavedT.text=""+chicksSaved;
	}
	
	public void Coins()
	{
		audioSource2.clip=coinSound;
		audioSource2.Play();
		coinsPickedT.text=""+coinsPicked;
	}
	
	public void BadGuys()
	{
		// The source is stopped before its clip is swapped so the squish starts from the
		// beginning.
		audioSource.Stop();
		audioSource.clip=squishSound;
		audioSource.Play();
		
		badGuysDeadT.text=""+badGuysDead;
	}
	
	public void Total()
	{
	
		
		GameCenterSingleton.Instance.SendAllAchievements();
		
		audioSource2.Stop();
		audioSource2.clip=explosionSound;
		audioSource2.Play();
	
		totalScoreT.text=""+totalScore;
		
		// The level is read from XP before this run's score is added, so it is the level held when
		// the results began.
		myLastLevel=xpTools.ScoreToLevel(PlayerPrefs.GetInt("XP"));
		
		
		PlayerPrefs.SetInt("MyMoney", PlayerPrefs.GetInt("MyMoney")+coinsPicked);
		PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP")+totalScore);
		
 		// Only the highest threshold passed is reported: a total of 20000 exceeds 15112 but not
 		// 31500, giving 4, and totals of 10023 or less report nothing.
 		if(totalScore>55989) gamegod.ReportEvent(999, 6, 0);
 		else if(totalScore>31500) gamegod.ReportEvent(999, 5, 0);
 		else if(totalScore>15112) gamegod.ReportEvent(999, 4, 0);
		else if(totalScore>10023) gamegod.ReportEvent(999, 3, 0);
 		
	}

	public void 	CheckScore()
	{
		if(totalScore>PlayerPrefs.GetInt(saveString))
		{
			audioSource3.clip=celebration;
			audioSource3.Play();
			confetti.SetActiveRecursively(true);

			PlayerPrefs.SetInt(saveString, totalScore);
			PlayerPrefs.SetInt("hasNewScore", 1);
			
			GameCenterSingleton.Instance.ReportScore(totalScore, gcString);
			
			saveString="BestScoreCoop";
			gcString="YOUR_COOP_LEADERBOARD_ID";
			GameCenterSingleton.Instance.ReportScore(totalScore, gcString);
			
			saveString="BestScore";
			gcString="YOUR_SINGLE_LEADERBOARD_ID";
			GameCenterSingleton.Instance.ReportScore(totalScore, gcString);
		 
			StartCoroutine(NewBest());
		}else{
			audioSource3.clip=moscas;
			audioSource3.Play();
		}
		
		gamegod.ActivateMenu(2);
		
		// The exclamation is switched on when saved money reaches the stored lowest price; nothing
		// here switches it off.
		if(PlayerPrefs.GetInt("MyMoney")>=PlayerPrefs.GetInt("lowestPrice")) redExclamation.active=true;

	}

	

	
	/// <summary>
	/// Alternates the total display every 1.5 seconds while running stays true, showing the number
	/// first because newBest starts false.
	/// </summary>
	IEnumerator NewBest(){
		float timer;
		
		while(running){
			timer=Time.time;
			if(newBest){
				totalScoreT.text="new best!";
				newBest=false;
			}else{
				totalScoreT.text=""+totalScore;
				newBest=true;
			}
			// Yields one frame at a time until 1.5 seconds of game time have passed since the last
			// switch.
			while(Time.time-timer < 1.5f){
				yield return null;
			}
		}
	}
	
	
}
