/*
 * Drives the main menu scene: it restores saved audio, score and experience settings, turns each
 * new tap or click into a raycast against menu buttons, and runs the chosen button's action as a
 * coroutine. The menu moves from the logo screen to the play menu and, when a saved section
 * exists, to a continue menu, with currentMenu holding that state. Each button plays its animation
 * and then waits, with controlsAvailable cleared, before acting. Settings and scene hand-offs pass
 * through PlayerPrefs keys such as musicOff, soundOff, multiplayer and NextMenu.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
	public Material skyNebula1;

	public Material skyNebula2;

	/// <summary>
	/// Filled by the raycast in Interact; only the hit object's name is used.
	/// </summary>
	private RaycastHit hit;

	/// <summary>
	/// While true, Update skips input handling and WorldFunctions; Block sets it and Unblock clears
	/// it.
	/// </summary>
	private bool blocked;

	/// <summary>
	/// True on iPhone and Android, so Update reads the first touch instead of the left mouse
	/// button.
	/// </summary>
	private bool iControls;

	private Touch touch1;

	private Ray ray;

	private Vector2 inputPos;

	public GameObject rateThisApp;

	public Camera guiCamera;

	private float thisFloat;

	private int thisInt;

	private bool protection;

	public GameObject playerShadow;

	public AudioSource audioSource;

	public bool soundOff;

	public MeshRenderer soundOffIcon;

	public bool musicOff;

	public MeshRenderer musicOffIcon;

	public MeshRenderer logoMenu;

	public MeshRenderer touchToBegin;

	public GameObject menuStats;

	public GameObject rightMenu;

	public GameObject xpBar;

	public GameObject menu1;

	public GameObject menu2;

	public Transform planet;

	public Transform planetArt;

	private ShadowGod shadowGod;

	/// <summary>
	/// Start time of the current button delay, shared by every MenuActions branch that waits.
	/// </summary>
	private float timer;

	private bool clicked;

	/// <summary>
	/// Holds one of logoscreen, playMenu or continueMenu and picks which button names MenuActions
	/// accepts after the shared buttons.
	/// </summary>
	private int currentMenu;

	private readonly int logoscreen = 0;

	private readonly int playMenu = 1;

	private readonly int continueMenu = 2;

	public GameObject currentButton;

	public TextMesh best;

	public TextMesh coopbest;

	public TextMesh myLevel;

	public TextMesh nextLevel;

	public GameObject redExclamation;

	public GameObject redFriendExclamation;

	private float calculations;

	private float thisLevel;

	private int myScore;

	public Transform bar;

	public bw xpTools;

	public Transform logo;

	public Transform playerc;

	public bool waitForRate;

	/// <summary>
	/// Cleared during a button's delay so taps arriving meanwhile end MenuActions at once instead
	/// of stacking actions.
	/// </summary>
	public bool controlsAvailable;

	public virtual void Awake()
	{
		// Music is muted here, before Start, so the menu track stays silent from the first frame
		// when the saved setting is off.
		if (PlayerPrefs.GetInt("musicOff") == 1)
		{
			musicOff = true;
			musicOffIcon.enabled = true;
			audioSource.mute = true;
		}
		if (PlayerPrefs.HasKey("BestScore"))
		{
			best.text = string.Empty + PlayerPrefs.GetInt("BestScore");
		}
		if (PlayerPrefs.HasKey("BestScoreCoop"))
		{
			coopbest.text = string.Empty + PlayerPrefs.GetInt("BestScoreCoop");
		}
		// Starting the run clip halfway through its length offsets the shadow's pose from the
		// start of the cycle.
		playerShadow.animation["run"].speed = 1.6f;
		playerShadow.animation["run"].time = playerShadow.animation["run"].length / 2f;
		Application.targetFrameRate = 60;
		myScore = PlayerPrefs.GetInt("XP");
		// The saved level is also written back as heroLevel so other scenes can read it.
		thisLevel = xpTools.ScoreToLevel(myScore);
		PlayerPrefs.SetInt("heroLevel", (int)thisLevel);
		myLevel.text = xpTools.LevelToTitle((int)thisLevel);
		nextLevel.text = xpTools.LevelToTitle((int)(thisLevel + 1f));
		// Fraction of the way from the current level's score to the next level's score, used as
		// the XP bar's x scale.
		calculations = (myScore - xpTools.LevelToScore((int)thisLevel)) / (xpTools.LevelToScore((int)(thisLevel + 1f)) - xpTools.LevelToScore((int)thisLevel));
		// The negated comparison also catches NaN, so a failed division still leaves the bar at
		// the 0.01 minimum instead of vanishing.
		if (!(calculations >= 0.01f))
		{
			calculations = 0.01f;
		}
		bar.localScale = new Vector3(calculations, bar.localScale.y, bar.localScale.z);
		// Shows the store alert when the saved money reaches the saved lowest price.
		if (PlayerPrefs.GetInt("MyMoney") >= PlayerPrefs.GetInt("lowestPrice"))
		{
			redExclamation.active = true;
		}
		if (PlayerPrefs.GetInt("hasNewScore") == 1)
		{
			PlayerPrefs.SetInt("hasNewScore", 0);
		}
	}

	public virtual void Start()
	{
		controlsAvailable = true;
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			iControls = true;
		}
		// Looked up once here; MenuActions and StartGame call it before every scene load.
		shadowGod = UnityEngine.Object.FindObjectOfType(typeof(ShadowGod)) as ShadowGod;
		blocked = false;
		// Applied in Start rather than Awake because ShutUp searches the scene for every
		// AudioSource, and musicOff must already be set by Awake.
		if (PlayerPrefs.GetInt("soundOff") == 1)
		{
			soundOff = true;
			soundOffIcon.enabled = true;
			ShutUp();
		}
	}

	public virtual void Update()
	{
		// Runs before the blocked check so the planet art keeps following the planet while input
		// is blocked.
		planetArt.position = planet.position;
		if (blocked)
		{
			return;
		}
		clicked = false;
		if (iControls)
		{
			// Only the Began phase counts, so a finger held down fires one click and not one per
			// frame.
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				clicked = true;
				touch1 = Input.GetTouch(0);
				inputPos = touch1.position;
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			clicked = true;
			inputPos = Input.mousePosition;
		}
		if (clicked)
		{
			Interact();
		}
		WorldFunctions();
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AndroidJavaObject androidJavaObject = new AndroidJavaObject("DialogUtils");
			androidJavaObject.CallStatic("ShowExitDialog");
		}
	}

	public virtual void Interact()
	{
		// Casts from the GUI camera, up to 10 units, against layer 28 alone, so only objects on
		// that layer act as buttons.
		ray = guiCamera.ScreenPointToRay(inputPos);
		if (Physics.Raycast(ray, out hit, 10f, 1 << 28))
		{
			currentButton = hit.transform.gameObject;
			StartCoroutine(MenuActions(currentButton.name));
			print(currentButton.name);
		}
		else
		{
			// A miss still runs MenuActions, with the name nothing; on the logo screen that
			// advances to the play menu.
			StartCoroutine(MenuActions("nothing"));
		}
	}

	/// <summary>
	/// Resumes input and sets the menu state to the given value.
	/// </summary>
	public virtual void Unblock(int e)
	{
		currentMenu = e;
		blocked = false;
	}

	public virtual void Block()
	{
		blocked = true;
	}

	public virtual void WorldFunctions()
	{
	}

	/// <summary>
	/// Returns the fractional part by subtracting the truncated integer: 3.75 gives 0.75, and -1.25
	/// gives -0.25 because the cast truncates toward zero.
	/// </summary>
	public virtual float OffsetControl(float f)
	{
		thisInt = (int)f;
		f -= thisInt;
		return f;
	}

	/// <summary>
	/// The shared buttons are checked first; the chain that follows runs afterwards for every name,
	/// so a name matches at most one branch in each part.
	/// </summary>
	public virtual IEnumerator MenuActions(string button)
	{
		if (!controlsAvailable)
		{
			yield break;
		}
		if (button == "Music")
		{
			currentButton.animation.Play();
			controlsAvailable = false;
			timer = Time.time;
			while (Time.time - timer < 0.8f)
			{
				yield return null;
			}
			controlsAvailable = true;
			if (!musicOff)
			{
				audioSource.mute = true;
				PlayerPrefs.SetInt("musicOff", 1);
				musicOffIcon.enabled = true;
				musicOff = true;
			}
			else
			{
				audioSource.mute = false;
				PlayerPrefs.SetInt("musicOff", 0);
				musicOffIcon.enabled = false;
				musicOff = false;
			}
		}
		else if (button == "Sound")
		{
			currentButton.animation.Play();
			controlsAvailable = false;
			timer = Time.time;
			while (Time.time - timer < 0.8f)
			{
				yield return null;
			}
			controlsAvailable = true;
			if (!soundOff)
			{
				ShutUp();
				PlayerPrefs.SetInt("soundOff", 1);
				soundOffIcon.enabled = true;
				soundOff = true;
			}
			else
			{
				UnShutUp();
				PlayerPrefs.SetInt("soundOff", 0);
				soundOffIcon.enabled = false;
				soundOff = false;
			}
		}
		else if (button == "Friends")
		{
			currentButton.animation.Play();
			controlsAvailable = false;
			timer = Time.time;
			while (Time.time - timer < 0.8f)
			{
				yield return null;
			}
			controlsAvailable = true;
			shadowGod.NukeFinal();
			PlayerPrefs.SetInt("NextMenu", 7);
			Application.LoadLevel(5);
		}
		else if (button == "Gamecenter")
		{
			currentButton.animation.Play();
			controlsAvailable = false;
			timer = Time.time;
			while (Time.time - timer < 0.8f)
			{
				yield return null;
			}
			controlsAvailable = true;
			// The Gamecenter button opens the achievement UI and the Achievements button opens the
			// leaderboard UI.
			GameCenterSingleton.Instance.ShowAchievementUI();
		}
		else if (button == "Achievements")
		{
			currentButton.animation.Play();
			controlsAvailable = false;
			timer = Time.time;
			while (Time.time - timer < 0.8f)
			{
				yield return null;
			}
			controlsAvailable = true;
			GameCenterSingleton.Instance.ShowLeaderboardUI();
		}
		else if (button == "Store")
		{
			currentButton.animation.Play();
			controlsAvailable = false;
			timer = Time.time;
			while (Time.time - timer < 0.8f)
			{
				yield return null;
			}
			controlsAvailable = true;
			shadowGod.NukeFinal();
			PlayerPrefs.SetInt("NextMenu", 3);
			Application.LoadLevel(5);
		}
		if (currentMenu == logoscreen)
		{
			if (button == "nothing")
			{
				// On touch devices this also advances with five or more touches down even while
				// protection is set.
				if (!iControls || !protection || Input.touchCount >= 5)
				{
					PlayerPrefs.SetInt("JustOpenedGame", 0);
					logoMenu.enabled = false;
					touchToBegin.enabled = false;
					timer = Time.time;
					while (Time.time - timer < 0.4f)
					{
						yield return null;
					}
					// The menu object is activated before its animation plays; Play has no effect
					// on an inactive object.
					menu1.SetActiveRecursively(true);
					menu1.animation.Play();
					menuStats.animation.Play();
					rightMenu.animation.Play();
					xpBar.animation.Play();
					currentMenu = playMenu;
				}
			}
			else if (button == "NotNow")
			{
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				// NotNow stores 0 and Never and Yeah store 1, so only NotNow leaves the rating
				// prompt able to show again.
				PlayerPrefs.SetInt("HasRated", 0);
				waitForRate = false;
			}
			else if (button == "Never")
			{
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				PlayerPrefs.SetInt("HasRated", 1);
				waitForRate = false;
			}
			else if (button == "Yeah")
			{
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				PlayerPrefs.SetInt("HasRated", 1);
				waitForRate = false;
				Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_APP_ID&pageNumber=0&sortOrdering=1&type=Purple+Software&mt=8");
			}
		}
		else if (currentMenu == playMenu)
		{
			if (button == "1player")
			{
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				PlayerPrefs.SetInt("multiplayer", 0);
				// A positive saved section sends the player to the continue menu; otherwise a new
				// game starts at once.
				if (PlayerPrefs.GetInt("SP_Section") > 0)
				{
					currentMenu = continueMenu;
					menu1.SetActiveRecursively(false);
					menu2.SetActiveRecursively(true);
					menu2.animation.Play();
				}
				else
				{
					StartGame();
				}
			}
			else if (button == "2players")
			{
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				PlayerPrefs.SetInt("multiplayer", 1);
				if (PlayerPrefs.GetInt("MP_Section") > 0)
				{
					currentMenu = continueMenu;
					menu1.SetActiveRecursively(false);
					menu2.SetActiveRecursively(true);
					menu2.animation.Play();
				}
				else
				{
					StartGame();
				}
			}
		}
		else if (currentMenu == continueMenu)
		{
			if (button == "nothing")
			{
				print("Nothing");
			}
			else if (button == "continue")
			{
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				StartGame();
			}
			else if (button == "new")
			{
				// The new button resets only the section for the mode chosen in the play menu,
				// before StartGame loads it.
				if (PlayerPrefs.GetInt("multiplayer") == 1)
				{
					PlayerPrefs.SetInt("MP_Section", 0);
				}
				else
				{
					PlayerPrefs.SetInt("SP_Section", 0);
				}
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				StartGame();
			}
			else if (button == "back")
			{
				currentButton.animation.Play();
				controlsAvailable = false;
				timer = Time.time;
				while (Time.time - timer < 2f)
				{
					yield return null;
				}
				controlsAvailable = true;
				currentMenu = playMenu;
				menu2.SetActiveRecursively(false);
				menu1.SetActiveRecursively(true);
				menu1.animation.Play();
			}
		}
	}

	/// <summary>
	/// Mutes every AudioSource in the scene, then unmutes the music source unless music is off, so
	/// the sound toggle never overrides the music setting.
	/// </summary>
	public virtual void ShutUp()
	{
		AudioSource[] array = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		for (int i = 0; i < array.Length; i++)
		{
			array[i].mute = true;
		}
		if (!musicOff)
		{
			audioSource.mute = false;
		}
	}

	/// <summary>
	/// Mirror of ShutUp: unmutes everything, then keeps the music source muted if music is off.
	/// </summary>
	public virtual void UnShutUp()
	{
		AudioSource[] array = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		for (int i = 0; i < array.Length; i++)
		{
			array[i].mute = false;
		}
		if (musicOff)
		{
			audioSource.mute = true;
		}
	}

	public virtual void StartGame()
	{
		shadowGod.NukeFinal();
		// NextMenu 2 is read after the Loading scene loads; the Store and Friends buttons use 3
		// and 7 with scene index 5 instead.
		PlayerPrefs.SetInt("NextMenu", 2);
		Application.LoadLevel("Loading");
	}
}
