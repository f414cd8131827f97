/*
 * Handles taps on the in-game pause menu (menu 1) and stats menu (menu 2). Another component calls
 * MenuControl, which reads only fresh presses, so it must be called every frame to catch them. A
 * press is raycast from guiCamera onto layer 28, and the hit object's name, or "nothing" on a
 * miss, goes to the MenuActions coroutine. Unblock chooses the menu and turns input on, and Block
 * turns it off. Leaving the scene runs UnloadShit, writes NextMenu and loads level 4.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]

public class InGameMenus : MonoBehaviour
{
	
	RaycastHit hit;
	/// <summary>
	/// Set before a scene load so a second press cannot start another action.
	/// </summary>
	bool blocked;
	bool iControls;
	Touch touch1;
	Ray ray;
	Vector2 inputPos;
	public Camera guiCamera;
	
	public GameObject currentButton;
	bool clicked;
	/// <summary>
	/// This stays 0 until Unblock sets it, so until then no button does anything.
	/// </summary>
	int currentMenu;
	int pauseMenu=1;
	int statsMenu=2;
	GameGod gamegod;
	float timer;
	
	public virtual void Start () 
	{
		// Touch input is used on iPhone and Android, and the mouse is used elsewhere.
		if (Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android)iControls=true;
		blocked=false;
		gamegod=GameGod.instance;
	}
	public virtual void MenuControl () 
	{
		
		if (!blocked)
		{
			clicked=false;
			if (iControls)
			{
				
				// Only the Began phase of the first touch counts, so a held finger does not
				// repeat.
				if (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began)
				{
					
					clicked=true;
					touch1=Input.GetTouch(0);
					inputPos = touch1.position;
				}
			}
			else if (Input.GetMouseButtonDown(0))
			{
				clicked=true;
				inputPos = Input.mousePosition;
			}
		
			if (clicked)Interact();
			
			// Escape toggles pause only while the pause menu is active.
			if(currentMenu==pauseMenu && Input.GetKeyDown (KeyCode.Escape))gamegod.TogglePause();
		}
	}
	
	public virtual void Interact () 
	{
		ray=guiCamera.ScreenPointToRay(inputPos);

		// The ray reaches 10 units and the mask 1<<28 hits only layer 28.
		if(Physics.Raycast(ray, out hit, 10, 1<<28))
		{
			currentButton=hit.transform.gameObject;
			StartCoroutine(MenuActions(currentButton.name));
		}
		else StartCoroutine(MenuActions("nothing"));
		
	}
	public virtual void Unblock (int e) 
	{
		currentMenu=e;
		blocked=false;
	}
	
	public virtual void Block () 
	{
		blocked=true;
	}
	
	public virtual IEnumerator MenuActions (string button) 
	{
		switch (currentMenu)
		{
			case 1:
				switch (button)
				{
					case "Resume":
						currentButton.animation.Play();
						// The 0.4 second wait is measured in real time, so Time.timeScale does not
						// change it.
						timer=Time.realtimeSinceStartup;
						while(Time.realtimeSinceStartup-timer<0.4f) yield return null;
						gamegod.UnpauseGame();
					break;
					
					case "Retry":
						blocked=true;
							// Retry clears progress before reloading, while Menu saves with
							// SaveProgress2.
							gamegod.ClearProgress();
							currentButton.animation.Play();
							timer=Time.realtimeSinceStartup;
							while(Time.realtimeSinceStartup-timer<0.4f) yield return null;
							blocked=true;
							StartCoroutine(UnloadShit());
							// StartCoroutine has already run UnloadShit up to its first yield, so
							// gameover is set; this wait gives it one frame before the load.
							yield return null;
							// NextMenu is 1 for Menu, 2 for Retry and for an empty tap on stats, 3
							// for Store and 7 for Friends.
							PlayerPrefs.SetInt("NextMenu", 2);
							Application.LoadLevel(4);
							
					break;
					
					case "Menu":
						blocked=true;
							gamegod.SaveProgress2();
							currentButton.animation.Play();
							timer=Time.realtimeSinceStartup;
							while(Time.realtimeSinceStartup-timer<0.4f) yield return null;
							blocked=true;
							StartCoroutine(UnloadShit());
							yield return null;
							PlayerPrefs.SetInt("NextMenu", 1);
							Application.LoadLevel(4);
					break;
				}
			break;
			
			case 2:
				switch (button)
				{
					case "nothing":
							blocked=true;
							StartCoroutine(UnloadShit());
							yield return null;
							PlayerPrefs.SetInt("NextMenu", 2);
							Application.LoadLevel(4);
					break;
					case "Achievements":
						// Achievements and Leaderboards open the Game Center views and stay in the
						// scene without blocking input.
						GameCenterSingleton.Instance.ShowAchievementUI();
					break;
					
					case "Leaderboards":
						GameCenterSingleton.Instance.ShowLeaderboardUI();
					break;
					
					case "Store":
						currentButton.animation.Play(); 
							 PlayerPrefs.SetInt("cameFromGame", 1) ; 
							 blocked=true;
							 StartCoroutine(UnloadShit());
							 yield return null;
							 PlayerPrefs.SetInt("NextMenu", 3);
							 Application.LoadLevel(4);
					break;
					
					case "Friends":
						currentButton.animation.Play(); 
							 PlayerPrefs.SetInt("cameFromGame", 1) ; 
							 blocked=true;
							 StartCoroutine(UnloadShit());
							 yield return null;
							 PlayerPrefs.SetInt("NextMenu", 7);
							 Application.LoadLevel(4);
					break;

				}
				
			break;
		}
		
	}
	
	/// <summary>
	/// It sets gameover, then calls NukeFinal on the first ShadowGod found one frame later, and
	/// sets timeScale to 2 one frame after that.
	/// </summary>
	public virtual IEnumerator UnloadShit () 
	{
		gamegod.gameover=true;
		yield return null;
		ShadowGod shadowGod= FindObjectOfType(typeof(ShadowGod)) as ShadowGod;
		shadowGod.NukeFinal();
		yield return null;
		Time.timeScale=2;
	}
}
