/*
 * Drives a scrollable social leaderboard screen. Each frame it reads one touch or the left mouse
 * button, raycasts presses and releases against GUI buttons, and scrolls a list of friend cells
 * with eased, bounded motion. Network work goes through a shared FacebookManager, using event
 * handlers attached in Start. A login success requests friends, and an info reply stores the
 * player's ID and posts the best score. Either outcome of that post requests top scores, whose
 * reply fills the friend cells and requests invite candidates; that reply fills the invite cells
 * and sets ready, which enables scrolling. Block suspends all per-frame work until Unblock.
 */
using UnityEngine;
using System.Collections;

using UnityScript.Lang;
using SimpleJSON;

[System.Serializable]
public class Friends : MonoBehaviour
{
	public Material bgPattern ;
	public TextMesh status ;
	private  RaycastHit  hit ;
	private  bool  blocked ;
	private  string  ownID ;
	/// <summary>
	/// True on iPhone and Android builds, where Update reads the first touch instead of the mouse.
	/// </summary>
	private  bool  iControls ;
	private  Touch  touch1 ;
	private  Ray  ray ;
	public  bool  ready ;
	private  Vector2  inputPos ;
	public  Texture  noPhotoTexture ;
	public  Camera  guiCamera ;
	public  int  cellCount  =  0 ;
	private  GameObject  currentButton ;
	/// <summary>
	/// Screen y, in pixels, of the press and of the release on a button; a release counts as a tap
	/// only when they differ by less than 10.
	/// </summary>
	private  float  clickPos  =  0 ;
	private  float  unclickPos  =  0 ;
	private  float  timer  =  0 ;
	/// <summary>
	/// FrameDelay counts consecutive still frames during a drag; fingerVelocityDelay is the
	/// finger's world-space y change since the previous frame.
	/// </summary>
	private  float  FrameDelay  =  0 ;
	private  float  fingerVelocityDelay  =  0 ;
	/// <summary>
	/// Per-frame input flags, cleared at the start of every unblocked Update; the touch branches
	/// and the mouse else-if chain set at most one of clicked, moved and unclicked per frame.
	/// </summary>
	private  bool  clicked  =  false ;
	private  bool  moved  =  false ;
	private  bool  ended  =  false ;
	private  int  currentMenu  =  0 ;
	private  int  friendsMenu  =  0 ;
	/// <summary>
	/// placeToGo acts as the list's vertical velocity, and each frame the list moves a share of it;
	/// placeToGo2 is the overshoot past a bound that placeToGo eases toward.
	/// </summary>
	private  float  placeToGo  =  0 ;
	private  float  placeToGo2  =  0 ;
	private  float  lastFingerY  =  0 ;
	/// <summary>
	/// When firstItem sits below highestPoint, or lastItem above lowestPoint, WorldFunctions pulls
	/// the list back.
	/// </summary>
	public  Transform  highestPoint ;
	public  Transform  lowestPoint ;
	/// <summary>
	/// While true, Update reads no input, so no flags are set and the list only coasts; each button
	/// sets it for its one-second animation wait.
	/// </summary>
	public  bool  disableButtons  =  false ;
	public  bool  unclicked  =  false ;
	private  int  lastMenu  =  0 ;
	public  FriendCell[]  allFriends ;
	public  FriendCell[]  allInvites ;
	public  JSONArray  scores ;
	public  JSONArray  friends ;
	public  JSONArray  invites ;
	public  Transform  firstItem ;
	public  Transform  lastItem ;
	public  FriendCell  thisFriend ;
	public  Transform  currentItems ;
	public  FacebookManager  fb ;
	/// <summary>
	/// Display modes passed to DefineFriendCell; the setup coroutines also pass 99 for filler rows
	/// and for rows without a score or candidate.
	/// </summary>
	private  int  bragOff  =  1 ;
	private  int  share  =  2 ;
	private  int  brag  =  3 ;
	private  int  remind  =  4 ;
	private  int  invite  =  90 ;
	/// <summary>
	/// Only one status panel is shown at a time; every switch hides the current panel before
	/// showing the next.
	/// </summary>
	public  GameObject  currentMessage ;
	public  GameObject  messageWelcome ;
	public  GameObject  messageLoading ;
	public  GameObject  messageFailed ;
	/// <summary>
	/// Wrapping index into invites, reset to 0 at the start of setupInviteCells.
	/// </summary>
	public  int  iu ;
	public virtual  void Awake () 
	{
		currentMenu = friendsMenu;
		// Fixed from the serialized cell array before Start runs, so the score request asks for
		// exactly one entry per cell.
		cellCount = allFriends.Length;
	}
	
	public virtual  void  Start () 
	{
		if ( (Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android) ) 
		{
			iControls = true;
		}
		blocked = false;
		currentMessage = messageWelcome;
		// With no network the failed panel replaces the welcome panel, and no handlers are
		// attached and no login starts.
		if ( iPhoneSettings.internetReachability == iPhoneNetworkReachability.NotReachable ) 
		{
			currentMessage.SetActiveRecursively(false);
			currentMessage = messageFailed;
			currentMessage.SetActiveRecursively(true);
		}
		else
		{
			// Handlers are attached before any request starts so no reply is missed; OnDestroy
			// detaches the same set.
			fb = FacebookManager.GetInstance();
			fb.loginSuccessfulEvent += OnLoginSuccess;
			fb.loginFailedEvent += OnLoginFailed;
			fb.infoSuccessfulEvent += OnInfoSuccess;
			fb.infoFailedEvent += OnInfoFailed;
			fb.friendsFetchSuccessfulEvent += OnFriendsSuccess;
			fb.friendsFetchFailedEvent += OnFriendsFailure;
			fb.scoresFetchSuccessfulEvent += OnScoresSuccess;
			fb.scoresFetchFailedEvent += OnScoresFailed;
			fb.inviteSuccessfulEvent += OnInviteSuccess;
			fb.inviteFailedEvent += OnInviteFailed;
			fb.postSuccessfulEvent += OnPostScoreSuccess;
			fb.postFailedEvent += OnPostScoreFailed;
			fb.getFriendsToInviteSuccessfulEvent += OnFriendsToInviteSuccess;
			// In the macOS editor the cells get sample rows and three sample photos instead of a
			// login; ready is not set on this path.
			if ( Application.platform == RuntimePlatform.OSXEditor ) 
			{
				fb.EditorGetFriendPhoto("100000000001",allFriends[0].photo);
				fb.EditorGetFriendPhoto("sample.user.two",allFriends[1].photo);
				allFriends[2].photo.renderer.material.mainTexture = noPhotoTexture;
				fb.EditorGetFriendPhoto("100000000003",allFriends[2].photo);
				StartCoroutine(setupFriendCells2());
			}
			else
			{
				FacebookLogin();
			}
		}
	}
	
	public virtual  void Update () 
	{
		// While blocked, input, button actions, background scrolling and list motion all stop.
		if ( !blocked ) 
		{
			clicked = false;
			unclicked = false;
			moved = false;
			ended = false;
			if ( !disableButtons ) 
			{
				if ( iControls ) 
				{
					if ( Input.touchCount > 0 ) 
					{
						// Only the first touch is read; a stationary finger counts as moved, which
						// lets MenuActions count still frames during a hold.
						if ( Input.GetTouch(0).phase == TouchPhase.Began ) 
						{
							clicked = true;
							touch1 = Input.GetTouch(0);
							inputPos = touch1.position;
						}
						else if ( (Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetTouch(0).phase == TouchPhase.Stationary) ) 
						{
							moved = true;
							touch1 = Input.GetTouch(0);
							inputPos = touch1.position;
						}
						else if ( Input.GetTouch(0).phase == TouchPhase.Ended ) 
						{
							unclicked = true;
							touch1 = Input.GetTouch(0);
							inputPos = touch1.position;
						}
					}
				}
				else if( Input.GetMouseButtonDown(0))
				{
						clicked = true;
						inputPos = Input.mousePosition;
				}
				else if( Input.GetMouseButton(0))
				{
						moved = true;
						inputPos = Input.mousePosition;
				}
				else if( Input.GetMouseButtonUp(0))
				{
						unclicked = true;
						inputPos = Input.mousePosition;
				}
			}
			if ( (clicked || moved) || unclicked ) 
			{
				// Interact runs before WorldFunctions, and StartCoroutine runs a coroutine up to
				// its first yield at once, so placeToGo is already updated when the list moves
				// this frame.
				Interact();
			}
			WorldFunctions();
		}
	}
	
	public virtual  void  Interact () 
	{
		// The ray comes from the GUI camera, while MenuActions measures finger motion with
		// Camera.main.
		ray = guiCamera.ScreenPointToRay(new Vector3(inputPos.x,inputPos.y,0));
		if ( clicked || unclicked ) 
		{
			// Only presses and releases are raycast, against layer 28 within 10 units; drags, and
			// presses or releases that miss, reach MenuActions as "nothing".
			if ( Physics.Raycast(ray,out hit,10,1<<28) ) 
			{
				currentButton = hit.transform.gameObject;
				if ( clicked ) 
				{
					// Only the y coordinate is stored, so horizontal travel between press and
					// release is not checked.
					clickPos = inputPos.y;
				}
				else if ( unclicked ) 
				{
					unclickPos = inputPos.y;
				}
				StartCoroutine(MenuActions(currentButton.name));
				print(currentButton.name);
				return;
			}
		}
		StartCoroutine(MenuActions("nothing"));
	}
	
	/// <summary>
	/// Fills the leaderboard cells from scores. Cells beyond the score count get filler text with
	/// mode 99, then each score row gets a mode from its position relative to the player's own row.
	/// It returns an empty enumerator, so all the work happens inside the StartCoroutine call.
	/// </summary>
	public virtual  IEnumerator setupFriendCells () 
	{
		int i ;
		JSONNode currentScore ;
		JSONNode currentFriend ;
		bool mine = true;
		int mode = 0;
		string id ;
		string sco ;
		i = scores.Count;
		while ( i < allFriends.Length ) 
		{
			allFriends[i].DefineFriendCell("xupa","xupa","xupa",99);
			i++;
		}
		i = 0;
		int limit = allFriends.Length;
		// Only min(scores.Count, cell count) rows are shown; extra scores are dropped.
		if ( scores.Count < limit ) 
		{
			limit = scores.Count;
		}
		while ( i < limit ) 
		{
			currentScore = scores[i];
			currentFriend = currentScore["user"];
			mode = 0;
			id = currentFriend["id"];
			sco = currentScore["score"];
			// IDs compare as 64-bit numbers, so ownID must already be set by OnInfoSuccess. Rows
			// before the player's row get bragOff and the player's row gets share. Later rows get
			// remind for a zero score and brag for most others. Example: with the player at index
			// 2 of 5 rows, rows 0 and 1 are bragOff, row 2 is share, and rows 3 and 4 are remind
			// or brag by score.
			if ( System.Convert.ToInt64(id) == System.Convert.ToInt64(ownID) ) 
			{
				mode = share;
				if ( System.Convert.ToInt64(sco) > PlayerPrefs.GetInt("BestScore") ) 
				{
					PlayerPrefs.SetInt("BestScore",(int)System.Convert.ToInt64(sco));
				}
				mine = false;
			}
			else if ( mine ) 
			{
				mode = bragOff;
			}
			else if ( (int)System.Convert.ToInt64(sco) == 0 ) 
			{
				mode = remind;
			}
			else if ( sco == string.Empty ) 
			{
				mode = 99;
			}
			else
			{
				mode = brag;
			}
			allFriends[i].DefineFriendCell((string)currentScore["place"] + " " + (string)currentFriend["name"],currentScore["score"],currentFriend["id"],mode);
			if ( mode != 99 ) 
			{
				// The placeholder texture shows until the fetched photo arrives; mode 99 rows keep
				// whatever texture they had.
				allFriends[i].photo.renderer.material.mainTexture = noPhotoTexture;
				StartCoroutine(fb.GetFriendPhoto(currentFriend["id"],allFriends[i].photo));
			}
			i++;
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}
	
	/// <summary>
	/// Editor sample data: cell i gets rank i + 1 as both its label prefix and its mode, a random
	/// score from 1000 to 1999 and a fixed ID. Example: the first three cells get modes 1, 2 and 3,
	/// which are bragOff, share and brag.
	/// </summary>
	public virtual  IEnumerator setupFriendCells2 () 
	{
		int i = 0;
		int a = 0;
		int b = 1;
		while ( i < allFriends.Length ) 
		{
			a = b;
			b++;
			allFriends[i].DefineFriendCell(a + ". " + "testing shit",string.Empty + UnityEngine.Random.Range(1000,2000),"2222",a);
			i++;
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}
	
	/// <summary>
	/// Fills every invite cell by cycling through invites. A cell gets the invite mode when any
	/// candidates exist and 99 otherwise, and its photo is fetched only when DefineFriendCell
	/// returns true.
	/// </summary>
	public virtual  IEnumerator setupInviteCells () 
	{
		Debug.Log("setup invite cells");
		int i = 0;
		iu = 0;
		JSONNode currentInvite ;
		JSONNode currentFriend ;
		string id ;
		while ( i < allInvites.Length ) 
		{
			// The invite list wraps around, so 3 candidates in 8 slots are reused as
			// 0,1,2,0,1,2,0,1; with an empty list every slot is an empty row.
			if ( iu >= invites.Count ) 
			{
				iu = 0;
			}
			currentInvite = invites[iu];
			currentFriend = currentInvite["user"];
			id = currentFriend["id"];
			if ( allInvites[i].DefineFriendCell("zero","zero",id,invites.Count > 0 ? invite : 99) ) 
			{
				StartCoroutine(fb.GetFriendPhoto(id,allInvites[i].photo));
			}
			i++;
			iu++;
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}
	
	/// <summary>
	/// Selects which menu input drives and resumes Update; only friendsMenu, value 0, has actions
	/// in MenuActions and list scrolling in WorldFunctions.
	/// </summary>
	public virtual  void  Unblock (int e) 
	{
		currentMenu = e;
		blocked = false;
	}
	
	public virtual  void  Block () 
	{
		blocked = true;
	}
	
	public virtual  void  WorldFunctions () 
	{
		// Scrolls the background diagonally by 0.1 texture widths per second on each axis, with
		// OffsetControl wrapping each axis; at 60 frames per second each frame adds about 0.0017.
		Vector2 offset = bgPattern.mainTextureOffset;
		offset.x = offset.x + (Time.deltaTime * 0.1f);
		bgPattern.mainTextureOffset = offset;
		offset = bgPattern.mainTextureOffset;
		offset.y = offset.y + (Time.deltaTime * 0.1f);
		bgPattern.mainTextureOffset = offset;
		offset = bgPattern.mainTextureOffset;
		offset.x = OffsetControl(offset.x);
		bgPattern.mainTextureOffset = offset;
		offset = bgPattern.mainTextureOffset;
		offset.y = OffsetControl(offset.y);
		bgPattern.mainTextureOffset = offset;
		if ( ready ) 
		{
			if ( currentMenu == friendsMenu ) 
			{
				// With no press or drag this frame, including a release frame, the list coasts. An
				// overshoot sets a target that the velocity eases toward by 40% per frame;
				// otherwise the velocity decays by 4% per frame. The list then moves 10% of the
				// velocity. Example: firstItem 2 units below highestPoint with placeToGo 0 gives
				// placeToGo 0.8 and a move of 0.08 this frame.
				if ( !clicked && !moved ) 
				{
					if ( firstItem.position.y < highestPoint.position.y ) 
					{
						placeToGo2 = highestPoint.position.y - firstItem.position.y;
						placeToGo = SNFloatLerp(placeToGo,placeToGo2,0.4f);
					}
					else if ( lastItem.position.y > lowestPoint.position.y ) 
					{
						placeToGo2 = lowestPoint.position.y - lastItem.position.y;
						placeToGo = SNFloatLerp(placeToGo,placeToGo2,0.4f);
					}
					else
					{
						placeToGo = SNFloatLerp(placeToGo,0,0.04f);
					}
					Vector3 itemsPos = currentItems.position;
					itemsPos.y = SNFloatLerp(itemsPos.y,itemsPos.y + placeToGo,0.1f);
					currentItems.position = itemsPos;
				}
				else if ( moved ) 
				{
					// During a drag the list follows half of the per-frame finger delta that
					// MenuActions stored in placeToGo.
					Vector3 itemsPos = currentItems.position;
					itemsPos.y = SNFloatLerp(itemsPos.y,itemsPos.y + placeToGo,0.5f);
					currentItems.position = itemsPos;
				}
			}
		}
	}
	
	/// <summary>
	/// Keeps only the fractional part, truncating toward zero: 1.03 becomes 0.03 and -1.2 becomes
	/// -0.2, so the sign is kept.
	/// </summary>
	public virtual  float  OffsetControl (float f) 
	{
		int wholePartOfSpeedX = (int)f;
		f -= wholePartOfSpeedX;
		return f;
	}
	
	/// <summary>
	/// Acts on one frame of input for the menu in currentMenu; button is the hit object's name or
	/// "nothing". Button actions wait through a one-second animation with disableButtons set before
	/// they act.
	/// </summary>
	public virtual  IEnumerator MenuActions (string button) 
	{
		if ( clicked ) 
		{
			// A press restarts drag tracking: the finger's world y becomes the baseline and any
			// coasting velocity is dropped.
			lastFingerY = Camera.main.ScreenToWorldPoint(new Vector3(inputPos.x,inputPos.y,0)).y;
			placeToGo = 0;
		}
		int buttonAction ;
		buttonAction = currentMenu;
		if ( buttonAction == friendsMenu ) 
		{
			switch (button)
			{
				case "nothing":
				{
					if ( moved ) 
					{
						{
							// The finger's world y change since the last frame becomes the list
							// velocity. When the finger holds still, the old velocity is kept for
							// 5 frames and cleared on the 6th, so a release after a drag counts as
							// a tap only once the finger has rested that long.
							fingerVelocityDelay = Camera.main.ScreenToWorldPoint(new Vector3(inputPos.x,inputPos.y,0)).y - lastFingerY;
							if ( fingerVelocityDelay != 0 ) 
							{
								FrameDelay = 0;
								placeToGo = fingerVelocityDelay;
							}
							else if ( FrameDelay < 5 ) 
							{
								FrameDelay++;
							}
							else
							{
								placeToGo = fingerVelocityDelay;
								FrameDelay = 0;
							}
							{
								lastFingerY = Camera.main.ScreenToWorldPoint(new Vector3(inputPos.x,inputPos.y,0)).y;
							}
						}
					}
					break;
				}
				case "Back":
				{
					// Back acts on the press rather than the release, and ignores drag distance.
					if ( !clicked ) 
					{
						yield break;
					}
					currentButton.animation.Play();
					disableButtons = true;
					timer = Time.time;
					{
						while ( Time.time - timer < 1 ) 
						{
							yield return null;
						}
					}
					disableButtons = false;
					int exitDoor ;
					// Coming from the game, the flag is cleared and scene index 4 loads with
					// NextMenu 2; otherwise scene index 5 loads with NextMenu 1.
					if ( PlayerPrefs.GetInt("cameFromGame") == 1 ) 
					{
						{
							PlayerPrefs.SetInt("cameFromGame",0);
							PlayerPrefs.SetInt("NextMenu",2);
							exitDoor = 4;
						}
					}
					else
					{
						{
							PlayerPrefs.SetInt("NextMenu",1);
							exitDoor = 5;
						}
					}
					Application.LoadLevel(exitDoor);
					break;
				}
				case "Invite":
				{
					if ( unclicked ) 
					{
						if ( placeToGo == 0 ) 
						{
							// A tap counts only on release, with no list velocity left and less
							// than 10 pixels of vertical travel since the press; the same test
							// guards Share, Remind, Brag and the default case.
							if ( !(Mathf.Abs(clickPos - unclickPos) >= 10) ) 
							{
								currentButton.animation.Play();
								disableButtons = true;
								timer = Time.time;
								{
									while ( Time.time - timer < 1 ) 
									{
										yield return null;
									}
								}
								disableButtons = false;
								// The tapped object's FriendCell supplies the friend's ID, and the
								// invite cells are rebuilt after the cell is marked invited.
								thisFriend = (FriendCell)currentButton.GetComponent("FriendCell");
								FacebookInviteFriendWithId(thisFriend.myID);
								thisFriend.invited = true;
								StartCoroutine(setupInviteCells());
							}
						}
					}
					break;
				}
				case "Share":
				{
					if ( unclicked ) 
					{
						if ( placeToGo == 0 ) 
						{
							if ( !(Mathf.Abs(clickPos - unclickPos) >= 10) ) 
							{
								currentButton.animation.Play();
								disableButtons = true;
								timer = Time.time;
								{
									while ( Time.time - timer < 1 ) 
									{
										yield return null;
									}
								}
								disableButtons = false;
								thisFriend = (FriendCell)currentButton.GetComponent("FriendCell");
								// Shares the locally stored best score, which setupFriendCells may
								// have raised from the server value.
								FacebookShareMyScore(PlayerPrefs.GetInt("BestScore"));
							}
						}
					}
					break;
				}
				case "Remind":
				{
					if ( unclicked ) 
					{
						if ( placeToGo == 0 ) 
						{
							if ( !(Mathf.Abs(clickPos - unclickPos) >= 10) ) 
							{
								currentButton.animation.Play();
								disableButtons = true;
								timer = Time.time;
								{
									while ( Time.time - timer < 1 ) 
									{
										yield return null;
									}
								}
								disableButtons = false;
								thisFriend = (FriendCell)currentButton.GetComponent("FriendCell");
								FacebookRemindFriendWithId(thisFriend.myID);
							}
						}
					}
					break;
				}
				case "Brag":
				{
					if ( unclicked ) 
					{
						if ( placeToGo == 0 ) 
						{
							if ( !(Mathf.Abs(clickPos - unclickPos) >= 10) ) 
							{
								currentButton.animation.Play();
								disableButtons = true;
								timer = Time.time;
								{
									while ( Time.time - timer < 1 ) 
									{
										yield return null;
									}
								}
								disableButtons = false;
								thisFriend = (FriendCell)currentButton.GetComponent("FriendCell");
								// Sends the stored best score to the friend whose cell was tapped.
								FacebookBragMyScoreToFriendId(PlayerPrefs.GetInt("BestScore"),thisFriend.myID);
							}
						}
					}
					break;
				}
				default:
				{
					// Unrecognized button names only play their animation and pause input for a
					// second.
					if ( unclicked ) 
					{
						if ( placeToGo == 0 ) 
						{
							if ( !(Mathf.Abs(clickPos - unclickPos) >= 10) ) 
							{
								currentButton.animation.Play();
								disableButtons = true;
								timer = Time.time;
								while ( Time.time - timer < 1 ) 
								{
									yield return null;
								}
								disableButtons = false;
							}
						}
					}
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Linear interpolation that clamps howMuch to 0..1 by returning an endpoint. Example: from 0
	/// to 10 at 0.4 gives 4, and at 1.5 gives 10.
	/// </summary>
	public virtual  float  SNFloatLerp (float from, float to, float howMuch) 
	{
		if ( howMuch < 0 ) 
		{
			return from;
		}
		if ( howMuch > 1f ) 
		{
			return to;
		}
		return (to - from) * howMuch + from;
	}
	
	public virtual  void  setStatus (string s) 
	{
		status.text = s;
	}
	
	public virtual  void  FacebookLogin () 
	{
		FacebookManager.Login();
		setStatus("Logging in");
	}
	
	public virtual  void  FacebookGetFriends () 
	{
		// Besides starting the request, this swaps the status panel to the loading message.
		FacebookManager.GetFriends();
		currentMessage.SetActiveRecursively(false);
		currentMessage = messageLoading;
		currentMessage.SetActiveRecursively(true);
		setStatus("Getting friends");
	}
	
	public virtual  void  FacebookGetTopScoresFor (int numberOfFriends) 
	{
		FacebookManager.GetTopScoresFor(numberOfFriends);
		setStatus("Getting scores");
	}
	
	public virtual  void  FacebookInviteFriendWithId (string id) 
	{
		FacebookManager.InviteFriendWithId(id);
		setStatus("Inviting");
	}
	
	public virtual  void  FacebookShareMyScore (int sco) 
	{
		FacebookManager.ShareMyScore(sco);
	}
	
	public virtual  void  FacebookRemindFriendWithId (string st) 
	{
		FacebookManager.RemindFriendWithId(st);
	}
	
	public virtual  void  FacebookBragMyScoreToFriendId (int sco, string st) 
	{
		FacebookManager.BragMyScoreToFriendId(sco,st);
	}
	
	public virtual  void  OnLoginSuccess (string message) 
	{
		Debug.Log("Logged in!");
		// Detaches itself so a later login event is not handled again, then asks for friends.
		fb.loginSuccessfulEvent -= OnLoginSuccess;
		setStatus(message);
		FacebookGetFriends();
	}
	
	public virtual  void  OnPostScoreSuccess () 
	{
		// Both outcomes of posting the best score fetch the top cellCount scores, so the board
		// still loads when the post fails.
		FacebookGetTopScoresFor(cellCount);
	}
	
	public virtual  void  OnPostScoreFailed () 
	{
		FacebookGetTopScoresFor(cellCount);
	}
	
	public virtual  void  OnLoginFailed (string message) 
	{
		Debug.Log("Login failed!");
		fb.loginFailedEvent -= OnLoginFailed;
		setStatus(message);
		currentMessage.SetActiveRecursively(false);
		currentMessage = messageFailed;
		currentMessage.SetActiveRecursively(true);
	}
	
	public virtual  void  OnInfoSuccess (string message) 
	{
		Debug.Log("Got Info!");
		fb.infoSuccessfulEvent -= OnInfoSuccess;
		setStatus("got own Id!" + message);
		// Stores the player's ID, which setupFriendCells compares against each row, then posts the
		// stored best score; that post's result triggers the scores fetch.
		ownID = message;
		FacebookManager.PostScore(PlayerPrefs.GetInt("BestScore"));
	}
	
	public virtual  void  OnInfoFailed (string message) 
	{
		Debug.Log("Info Failed!");
		fb.infoFailedEvent -= OnInfoFailed;
		setStatus(message);
		currentMessage.SetActiveRecursively(false);
		currentMessage = messageFailed;
		currentMessage.SetActiveRecursively(true);
	}
	
	public virtual  void  OnFriendsSuccess (string message) 
	{
		// Stays attached and only logs; the friend list is not stored.
		Debug.Log("Got Friends!");
	}
	
	public virtual  void  OnFriendsFailure (string message) 
	{
		Debug.Log("Failed Friends!");
		fb.friendsFetchFailedEvent -= OnFriendsFailure;
		setStatus("Friends failed " + message);
		currentMessage.SetActiveRecursively(false);
		currentMessage = messageFailed;
		currentMessage.SetActiveRecursively(true);
	}
	
	public virtual  void  OnScoresSuccess (string message) 
	{
		Debug.Log("Got scores!");
		// Stays attached, so every scores reply rebuilds the leaderboard and requests invite
		// candidates again.
		scores = (JSONArray)JSON.Parse(message);
		setStatus("Scores fetched!");
		StartCoroutine(setupFriendCells());
		FacebookManager.GetFriendsToInvite(50);
	}
	
	public virtual  void  OnScoresFailed (string message) 
	{
		Debug.Log("Failed scores!");
		fb.scoresFetchFailedEvent -= OnScoresFailed;
		setStatus("Scores failed " + message);
		currentMessage.SetActiveRecursively(false);
		currentMessage = messageFailed;
		currentMessage.SetActiveRecursively(true);
	}
	
	public virtual  void  OnFriendsToInviteSuccess (string message) 
	{
		Debug.Log("CENAS!!");
		// Last step of the load chain: it fills the invite cells and sets ready, which lets
		// WorldFunctions move the list.
		invites = (JSONArray)JSON.Parse(message);
		setStatus("Invites fetched!");
		StartCoroutine(setupInviteCells());
		ready = true;
	}
	
	public virtual  void  OnInviteSuccess () 
	{
		Debug.Log("Invite success!");
		setStatus("Invite successful!");
	}
	
	public virtual  void  OnInviteFailed (string message) 
	{
		Debug.Log("Failed to invite!");
		// Detaches after the first failure, so later invite failures no longer update the status
		// text.
		fb.inviteFailedEvent -= OnInviteFailed;
		setStatus("Invite failed " + message);
	}
	
	/// <summary>
	/// The shared manager can outlive this scene, so the handlers attached in Start come off here.
	/// </summary>
	public virtual  void  OnDestroy () 
	{
		// fb is still null when Start took the offline branch and nothing else assigned it.
		if ( fb == null ) return;
		fb.loginSuccessfulEvent -= OnLoginSuccess;
		fb.loginFailedEvent -= OnLoginFailed;
		fb.infoSuccessfulEvent -= OnInfoSuccess;
		fb.infoFailedEvent -= OnInfoFailed;
		fb.friendsFetchSuccessfulEvent -= OnFriendsSuccess;
		fb.friendsFetchFailedEvent -= OnFriendsFailure;
		fb.scoresFetchSuccessfulEvent -= OnScoresSuccess;
		fb.scoresFetchFailedEvent -= OnScoresFailed;
		fb.inviteSuccessfulEvent -= OnInviteSuccess;
		fb.inviteFailedEvent -= OnInviteFailed;
		fb.postSuccessfulEvent -= OnPostScoreSuccess;
		fb.postFailedEvent -= OnPostScoreFailed;
		fb.getFriendsToInviteSuccessfulEvent -= OnFriendsToInviteSuccess;
	}
	
}
