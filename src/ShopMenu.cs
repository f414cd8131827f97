/*
 * Runs a shop screen that takes touch or mouse input, moves between a category picker, a scrolling
 * item list and buy popups, and spends a coin balance kept in PlayerPrefs "MyMoney". Each frame
 * Update turns the pointer into one-frame flags (clicked, moved, unclicked), Interact raycasts
 * from guiCamera and starts the MenuActions coroutine with the hit object's name or "nothing", and
 * WorldFunctions scrolls the background and the open list. MenuActions branches on currentMenu,
 * and its button handlers wait one second with disableButtons set before acting. In-app purchases
 * go through StoreManager, whose events call back into the On... handlers.
 */
using System;

[Serializable]
public class ShopMenu : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so other scripts reach the shop through the last instance that woke.
	/// </summary>
	[NonSerialized]
	public static ShopMenu instance;
	public bool friendsList;
	public UnityEngine.Material bgPattern;
	public UnityEngine.Material defaultCostume;
	public UnityEngine.Texture2D initialCostume;
	public bool costumeRequired;
	/// <summary>
	/// Filled by the raycast in Interact.
	/// </summary>
	private UnityEngine.RaycastHit hit;
	private bool blocked;
	public UnityEngine.GameObject popupChar;
	public UnityEngine.GameObject redExclamationHelpKits;
	private bool redExclamationBooleanHelpKits;
	public UnityEngine.GameObject redExclamationShips;
	private bool redExclamationBooleanShips;
	public UnityEngine.GameObject redExclamationCostumes;
	private bool redExclamationBooleanCostumes;
	public UnityEngine.GameObject redExclamationCoins;
	private bool redExclamationBooleanCoins;
	public UnityEngine.GameObject redExclamationUpgrades;
	private bool redExclamationBooleanUpgrades;
	private bool iControls;
	private UnityEngine.Touch touch1;
	private UnityEngine.Ray ray;
	private UnityEngine.Vector2 inputPos;
	public UnityEngine.Camera guiCamera;
	private ShopItem thisShopItem;
	private float thisFloat;
	private int thisInt;
	private UnityEngine.GameObject currentButton;
	/// <summary>
	/// Screen y at press and at release, compared in MenuActions to tell a tap from a drag.
	/// </summary>
	private float clickPos;
	private float unclickPos;
	private float timer;
	/// <summary>
	/// Counts frames with no finger movement before the drag velocity in placeToGo is dropped.
	/// </summary>
	private float FrameDelay;
	private float fingerVelocityDelay;
	private bool clicked;
	private bool moved;
	private bool ended;
	/// <summary>
	/// Holds one of the menu ids below. storeMenu keeps the int default 0 and is the category
	/// picker. categoryMenu is an open item list. confirmMenu is a buy or no-money popup.
	/// </summary>
	private int currentMenu;
	private int storeMenu;
	private int categoryMenu = 1;
	private int upgradesMenu = 2;
	private int shipsMenu = 3;
	private int confirmMenu = 4;
	/// <summary>
	/// Scroll amount applied to currentItems each frame. placeToGo2 is how far the list has gone
	/// past a bound.
	/// </summary>
	private float placeToGo;
	private float placeToGo2;
	private float lastFingerY;
	private int myMoney;
	public UnityEngine.TextMesh myMoneyDisplay;
	public UnityEngine.Transform highestPoint;
	public UnityEngine.Transform lowestPoint;
	public UnityEngine.GameObject categoriesGroup;
	public UnityEngine.GameObject buyGroup;
	public UnityEngine.TextMesh buyName;
	public UnityEngine.TextMesh buyPrice;
	public UnityEngine.MeshRenderer buyIcon;
	private string currentReference;
	public UnityEngine.GameObject noMoneyGroup;
	public UnityEngine.TextMesh noMoneyName;
	public UnityEngine.TextMesh noMoneyPrice;
	public UnityEngine.MeshRenderer noMoneyIcon;
	public UnityEngine.GameObject helpKitsGroup;
	public UnityEngine.Transform helpKits;
	public UnityEngine.Transform firstHelpKit;
	public UnityEngine.Transform lastHelpKit;
	public UnityEngine.GameObject costumesGroup;
	public UnityEngine.Transform costumes;
	public UnityEngine.Transform firstCostume;
	public UnityEngine.Transform lastCostume;
	public UnityEngine.GameObject coinsGroup;
	public UnityEngine.Transform coins;
	public UnityEngine.Transform firstCoin;
	public UnityEngine.Transform lastCoin;
	/// <summary>
	/// Set when a category opens. firstItem and lastItem bound the scroll, currentItems is the
	/// transform that moves, and currentGroup is hidden on Back.
	/// </summary>
	private UnityEngine.Transform firstItem;
	private UnityEngine.Transform lastItem;
	private UnityEngine.GameObject currentGroup;
	private UnityEngine.Transform currentItems;
	public UnityEngine.GameObject upgradesGroup;
	public UnityEngine.Transform upgrades;
	public UnityEngine.Transform firstUpgrade;
	public UnityEngine.Transform lastUpgrade;
	public UnityEngine.GameObject shipsGroup;
	public UnityEngine.Transform ships;
	public UnityEngine.Transform firstShip;
	public UnityEngine.Transform lastShip;
	public bool disableButtons;
	public bool unclicked;
	private int lastMenu;
	public ShopItem[] allShopItems;
	public ShopItem[] inApps;
	public StoreManager storeManager;
	public virtual void Awake()
	{
		instance = this;
		// Kept so a costume preview can be undone on "No" or on a jump to the coin list.
		initialCostume = ((UnityEngine.Texture2D)defaultCostume.mainTexture);
		currentMenu = storeMenu;
		myMoney = UnityEngine.PlayerPrefs.GetInt("MyMoney");
		// Balances above 9999999 show "too much" instead of the number.
		if (myMoney > 9999999)
		{
			myMoneyDisplay.text = "too much";
		}
		else
		{
			myMoneyDisplay.text = (string.Empty + myMoney);
		}
		// FindObjectsOfType returns only active objects, so these groups are switched on for the
		// search and then off again.
		shipsGroup.SetActiveRecursively(true);
		helpKitsGroup.SetActiveRecursively(true);
		costumesGroup.SetActiveRecursively(true);
		upgradesGroup.SetActiveRecursively(true);
		allShopItems = ((ShopItem[])UnityEngine.Object.FindObjectsOfType(typeof(ShopItem)));
		shipsGroup.SetActiveRecursively(false);
		helpKitsGroup.SetActiveRecursively(false);
		costumesGroup.SetActiveRecursively(false);
		upgradesGroup.SetActiveRecursively(false);
		LookForItems();
		// A friends-list shop opens straight into list mode rather than the category picker.
		if (friendsList)
		{
			currentMenu = categoryMenu;
		}
	}

	/// <summary>
	/// Clears all five badges, then lights the badge of each type that has at least one item that
	/// is not bought, not locked, not in-app and whose price the balance covers. Each boolean keeps
	/// its badge from being set again.
	/// </summary>
	public virtual void LookForItems()
	{
		int index = 0;
		redExclamationHelpKits.active = false;
		redExclamationBooleanHelpKits = false;
		redExclamationShips.active = false;
		redExclamationBooleanShips = false;
		redExclamationCostumes.active = false;
		redExclamationBooleanCostumes = false;
		redExclamationCoins.active = false;
		redExclamationBooleanCoins = false;
		redExclamationUpgrades.active = false;
		redExclamationBooleanUpgrades = false;
		for (; index < allShopItems.Length; index++)
		{
			// The price comes from parsing the item's price label. For example, a label "250" with
			// myMoney 300 counts as affordable.
			if (!allShopItems[index].bought && !allShopItems[index].locked && !allShopItems[index].inApp && UnityScript.Lang.UnityBuiltins.parseInt(allShopItems[index].price.text) <= myMoney)
			{
				if (!redExclamationBooleanHelpKits && (allShopItems[index].type == "helpkit"))
				{
					redExclamationBooleanHelpKits = true;
					redExclamationHelpKits.active = true;
				}
				if (!redExclamationBooleanShips && (allShopItems[index].type == "ship"))
				{
					redExclamationBooleanShips = true;
					redExclamationShips.active = true;
				}
				if (!redExclamationBooleanCostumes && (allShopItems[index].type == "costume"))
				{
					redExclamationBooleanCostumes = true;
					redExclamationCostumes.active = true;
				}
				if (!redExclamationBooleanUpgrades && (allShopItems[index].type == "upgrade"))
				{
					redExclamationBooleanUpgrades = true;
					redExclamationUpgrades.active = true;
				}
			}
		}
	}

	/// <summary>
	/// Stores in "lowestPrice" the smallest parsed price among items that are neither bought nor
	/// locked, in-app ones included. Prices 500, 120 and 300 store 120. If no item qualifies,
	/// 999999 is stored.
	/// </summary>
	public virtual void FindLowestPrice()
	{
		int index = 0;
		int price;
		int lowestPrice = 999999;
		for (; index < allShopItems.Length; index++)
		{
			if (!allShopItems[index].bought && !allShopItems[index].locked)
			{
				price = UnityScript.Lang.UnityBuiltins.parseInt(allShopItems[index].price.text);
				if (price < lowestPrice)
				{
					lowestPrice = price;
				}
			}
		}
		UnityEngine.PlayerPrefs.SetInt("lowestPrice", lowestPrice);
	}

	/// <summary>
	/// Passes the type string to every item's Refresh, not only items of that type, and then
	/// recomputes the lowest price.
	/// </summary>
	public virtual void RefreshItems(string s)
	{
		int index = 0;
		for (; index < allShopItems.Length; index++)
		{
			allShopItems[index].Refresh(s);
		}
		FindLowestPrice();
	}

	/// <summary>
	/// Adds the amount to the balance, updates the label and saves it at once. A negative amount
	/// subtracts.
	/// </summary>
	public virtual void MakeItRain(int thisMuch)
	{
		myMoney += thisMuch;
		myMoneyDisplay.text = (string.Empty + myMoney);
		UnityEngine.PlayerPrefs.SetInt("MyMoney", myMoney);
	}

	public virtual void Start()
	{
		// Touch input is used only on iPhone and Android. Elsewhere Update reads the left mouse
		// button.
		if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer) || (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android))
		{
			iControls = true;
			// StoreManager is loaded and its events are subscribed only when the "storeOn" pref is
			// 1.
			if (UnityEngine.PlayerPrefs.GetInt("storeOn") == 1)
			{
				storeManager = StoreManager.GetInstance();
				StoreManager.LoadProducts(0);
				storeManager.purchaseSuccessfulEvent += OnPurchaseSuccessful;
				storeManager.purchaseFailedEvent += OnPurchaseFailed;
				storeManager.productsFetchedEvent += OnProductsFetched;
				storeManager.restoreSuccessfulEvent += OnRestoreSuccessful;
			}
		}
		blocked = false;
	}

	/// <summary>
	/// While blocked, input, the Escape key and the background and list motion all stop. The flags
	/// are cleared every frame, so each one lasts a single frame.
	/// </summary>
	public virtual void Update()
	{
		if (!blocked)
		{
			clicked = false;
			unclicked = false;
			moved = false;
			ended = false;
			// disableButtons is set during the one-second button waits. It drops pointer input,
			// but Escape below still fires.
			if (!disableButtons)
			{
				if (iControls)
				{
					if (UnityEngine.Input.touchCount > 0)
					{
						// Only the first touch is read.
						if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
						{
							clicked = true;
							touch1 = UnityEngine.Input.GetTouch(0);
							inputPos = touch1.position;
						}
						else if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved || UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Stationary)
						{
							moved = true;
							touch1 = UnityEngine.Input.GetTouch(0);
							inputPos = touch1.position;
						}
						else if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended)
						{
							unclicked = true;
							touch1 = UnityEngine.Input.GetTouch(0);
							inputPos = touch1.position;
						}
					}
				}
				else if (UnityEngine.Input.GetMouseButtonDown(0))
				{
					clicked = true;
					inputPos = UnityEngine.Input.mousePosition;
				}
				else if (UnityEngine.Input.GetMouseButton(0))
				{
					moved = true;
					inputPos = UnityEngine.Input.mousePosition;
				}
				else if (UnityEngine.Input.GetMouseButtonUp(0))
				{
					unclicked = true;
					inputPos = UnityEngine.Input.mousePosition;
				}
			}
			if (clicked || moved || unclicked)
			{
				Interact();
			}
			// Escape sends "BackButton", which skips the press check and the animation that "Back"
			// needs.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			{
				StartCoroutine_Auto(MenuActions("BackButton"));
			}
			WorldFunctions();
		}
	}

	/// <summary>
	/// Builds a ray from guiCamera at the pointer. Only press and release frames raycast, against
	/// layer 28 within 10 units. Drag frames and misses call MenuActions with "nothing", which
	/// feeds scrolling.
	/// </summary>
	public virtual void Interact()
	{
		ray = guiCamera.ScreenPointToRay(inputPos);
		if (clicked || unclicked)
		{
			if (UnityEngine.Physics.Raycast(ray, out hit, 10f, 1 << 28))
			{
				currentButton = hit.transform.gameObject;
				if (clicked)
				{
					clickPos = inputPos.y;
				}
				else if (unclicked)
				{
					unclickPos = inputPos.y;
				}
				// The button's GameObject name selects the action in MenuActions.
				StartCoroutine_Auto(MenuActions(currentButton.name));
				UnityEngine.MonoBehaviour.print(currentButton.name);
				return;
			}
		}
		StartCoroutine_Auto(MenuActions("nothing"));
	}

	/// <summary>
	/// Resumes input on the given menu id. Block stops all Update work until this is called.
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

	/// <summary>
	/// The background offset drifts 0.1 per second on both axes and is wrapped into one unit by
	/// OffsetControl.
	/// </summary>
	public virtual void WorldFunctions()
	{
		UnityEngine.Vector2 mainTextureOffset = bgPattern.mainTextureOffset;
		mainTextureOffset.x = bgPattern.mainTextureOffset.x + (UnityEngine.Time.deltaTime * 0.1f);
		bgPattern.mainTextureOffset = mainTextureOffset;
		mainTextureOffset = bgPattern.mainTextureOffset;
		mainTextureOffset.y = bgPattern.mainTextureOffset.y + (UnityEngine.Time.deltaTime * 0.1f);
		bgPattern.mainTextureOffset = mainTextureOffset;
		mainTextureOffset = bgPattern.mainTextureOffset;
		mainTextureOffset.x = OffsetControl(bgPattern.mainTextureOffset.x);
		bgPattern.mainTextureOffset = mainTextureOffset;
		mainTextureOffset = bgPattern.mainTextureOffset;
		mainTextureOffset.y = OffsetControl(bgPattern.mainTextureOffset.y);
		bgPattern.mainTextureOffset = mainTextureOffset;
		// While not pressing, the list springs back. A gap at either bound pulls placeToGo 40%
		// toward the gap each frame, and otherwise placeToGo decays 4% per frame toward 0 as
		// momentum. For example, with the first item at y 2 and highestPoint at 3, the gap is 1,
		// placeToGo goes 0 to 0.4, and the list moves 0.04.
		if (currentMenu == categoryMenu)
		{
			if (!clicked && !moved)
			{
				if (!(firstItem.position.y >= highestPoint.position.y))
				{
					placeToGo2 = highestPoint.position.y - firstItem.position.y;
					placeToGo = SNFloatLerp(placeToGo, placeToGo2, 0.4f);
				}
				else if (!(lastItem.position.y <= lowestPoint.position.y))
				{
					placeToGo2 = lowestPoint.position.y - lastItem.position.y;
					placeToGo = SNFloatLerp(placeToGo, placeToGo2, 0.4f);
				}
				else
				{
					placeToGo = SNFloatLerp(placeToGo, 0f, 0.04f);
				}
				UnityEngine.Vector3 position = currentItems.position;
				position.y = SNFloatLerp(currentItems.position.y, currentItems.position.y + placeToGo, 0.1f);
				currentItems.position = position;
			}
			else if (moved)
			{
				UnityEngine.Vector3 position = currentItems.position;
				position.y = SNFloatLerp(currentItems.position.y, currentItems.position.y + placeToGo, 0.5f);
				currentItems.position = position;
			}
		}
	}

	/// <summary>
	/// Drops the integer part with an int cast, which truncates toward zero, so 1.3 gives 0.3 and
	/// -1.3 gives -0.3. thisInt is only scratch.
	/// </summary>
	public virtual float OffsetControl(float f)
	{
		thisInt = ((int)f);
		f -= thisInt;
		return f;
	}

	/// <summary>
	/// Coroutine that runs synchronously up to its first yield. Each wait polls Time.time for one
	/// second with disableButtons on, so the button animation plays before the action takes effect.
	/// </summary>
	public virtual System.Collections.IEnumerator MenuActions(string button)
	{
		// On press, Camera.main rather than guiCamera records the finger's world y, and momentum
		// stops.
		if (clicked)
		{
			lastFingerY = UnityEngine.Camera.main.ScreenToWorldPoint(inputPos).y;
			placeToGo = 0;
		}
		if (currentMenu == categoryMenu)
		{
			if (button == "nothing")
			{
				if (moved)
				{
					// The world-y change since the last frame becomes the scroll velocity. With no
					// change, placeToGo keeps its value through five still frames and is set to 0
					// on the sixth.
					fingerVelocityDelay = UnityEngine.Camera.main.ScreenToWorldPoint(inputPos).y - lastFingerY;
					if (fingerVelocityDelay != 0)
					{
						FrameDelay = 0;
						placeToGo = fingerVelocityDelay;
					}
					else if (!(FrameDelay >= 5))
					{
						FrameDelay = FrameDelay + 1;
					}
					else
					{
						placeToGo = fingerVelocityDelay;
						FrameDelay = 0;
					}
					lastFingerY = UnityEngine.Camera.main.ScreenToWorldPoint(inputPos).y;
				}
			}
			else if (button == "Back" || button == "BackButton")
			{
				// "Back" must be a press and plays its animation. "BackButton", sent by Escape,
				// skips both.
				if (button == "Back")
				{
					if (!clicked)
						yield break;
					currentButton.animation.Play();
				}
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				// Closes the list, shows the categories again and recomputes badges with the
				// current balance.
				currentGroup.SetActiveRecursively(false);
				categoriesGroup.SetActiveRecursively(true);
				currentMenu = storeMenu;
				LookForItems();
			}
			else if (button == "Restore")
			{
				if (!clicked)
					yield break;
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				// Restore is attempted only when the network is reported reachable.
				if (UnityEngine.iPhoneSettings.internetReachability != UnityEngine.iPhoneNetworkReachability.NotReachable)
				{
					StoreManager.RestoreAllPurchases();
				}
			}
			else
			{
				// Counts as a tap only on release with no scroll velocity and press and release
				// within 10 pixels in y. A press at y 400 and a release at 405 opens the item, but
				// a release at 420 does nothing.
				if (unclicked && placeToGo == 0 && !(UnityEngine.Mathf.Abs(clickPos - unclickPos) >= 10f))
				{
					currentButton.animation.Play();
					// The tapped object must carry a ShopItem.
					thisShopItem = ((ShopItem)currentButton.GetComponent("ShopItem"));
					currentReference = thisShopItem.reference;
					disableButtons = true;
					timer = UnityEngine.Time.time;
					while (UnityEngine.Time.time - timer < 1f)
					{
						yield return null;
					}
					// Saved so popups return to this list when closed.
					lastMenu = currentMenu;
					currentMenu = confirmMenu;
					// An owned item is selected at once with no popup. For costumes, the bigHead
					// and costume prefs are written, the preview texture is set, and
					// CharacterChoice applies it.
					if (thisShopItem.bought)
					{
						thisShopItem.SetChoice();
						RefreshItems(thisShopItem.type);
						if (costumeRequired)
						{
							if (thisShopItem.bigHeadForCostumes)
							{
								UnityEngine.PlayerPrefs.SetInt("bigHead", 1);
							}
							else
							{
								UnityEngine.PlayerPrefs.SetInt("bigHead", 0);
							}
							popupChar.renderer.sharedMaterial.mainTexture = thisShopItem.secondaryMaterial.mainTexture;
							if (costumeRequired)
							{
								UnityEngine.PlayerPrefs.SetString("costume", thisShopItem.secondaryMaterial.name);
								CharacterChoice.instance.SetCostume();
							}
						}
						currentMenu = lastMenu;
					}
					else if (thisShopItem.inApp || myMoney >= UnityScript.Lang.UnityBuiltins.parseInt(thisShopItem.price.text))
					{
						if (!thisShopItem.inApp)
						{
							buyGroup.SetActiveRecursively(true);
							buyIcon.sharedMaterial = thisShopItem.iconMaterial;
							buyPrice.text = thisShopItem.price.text;
							buyName.text = thisShopItem.title.text;
						}
						else
						{
							Beurocracy();
							currentMenu = lastMenu;
						}
						CheckForCostume();
					}
					else
					{
						noMoneyGroup.SetActiveRecursively(true);
						noMoneyIcon.sharedMaterial = thisShopItem.iconMaterial;
						noMoneyPrice.text = thisShopItem.price.text;
						noMoneyName.text = thisShopItem.title.text;
						CheckForCostume();
					}
					disableButtons = false;
				}
			}
		}
		else if (currentMenu == storeMenu)
		{
			// Any input on the category picker clears costumeRequired. Only opening Costumes sets
			// it again.
			costumeRequired = false;
			if (button == "HelpKits")
			{
				if (!clicked)
					yield break;
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				currentMenu = categoryMenu;
				currentItems = helpKits;
				currentGroup = helpKitsGroup;
				firstItem = firstHelpKit;
				lastItem = lastHelpKit;
				categoriesGroup.SetActiveRecursively(false);
				helpKitsGroup.SetActiveRecursively(true);
				UnityEngine.Vector3 position = helpKits.position;
				// Each list is reset to y -5 on entry, and WorldFunctions then moves it within the
				// bounds.
				position.y = -5;
				helpKits.position = position;
				RefreshItems("helpkit");
			}
			else if (button == "Upgrades")
			{
				if (!clicked)
					yield break;
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				currentMenu = categoryMenu;
				currentItems = upgrades;
				currentGroup = upgradesGroup;
				firstItem = firstUpgrade;
				lastItem = lastUpgrade;
				categoriesGroup.SetActiveRecursively(false);
				upgradesGroup.SetActiveRecursively(true);
				UnityEngine.Vector3 position = upgrades.position;
				position.y = -5;
				upgrades.position = position;
				RefreshItems("upgrade");
			}
			else if (button == "Coins")
			{
				// Cleared before the press check, so even a drag over Coins drops the current
				// selection.
				thisShopItem = null;
				if (!clicked)
					yield break;
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				currentMenu = categoryMenu;
				currentItems = coins;
				currentGroup = coinsGroup;
				firstItem = firstCoin;
				lastItem = lastCoin;
				categoriesGroup.SetActiveRecursively(false);
				coinsGroup.SetActiveRecursively(true);
				UnityEngine.Vector3 position = coins.position;
				position.y = -5;
				coins.position = position;
				RefreshItems("coin");
			}
			else if (button == "Costumes")
			{
				if (!clicked)
					yield break;
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				currentMenu = categoryMenu;
				currentItems = costumes;
				currentGroup = costumesGroup;
				firstItem = firstCostume;
				lastItem = lastCostume;
				categoriesGroup.SetActiveRecursively(false);
				costumesGroup.SetActiveRecursively(true);
				UnityEngine.Vector3 position = costumes.position;
				position.y = -5;
				costumes.position = position;
				RefreshItems("costume");
				// Set after RefreshItems and stays true while the costume list is open, so taps
				// there preview and save costumes.
				costumeRequired = true;
			}
			else if (button == "Ships")
			{
				if (!clicked)
					yield break;
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				currentMenu = categoryMenu;
				firstItem = firstShip;
				lastItem = lastShip;
				currentItems = ships;
				currentGroup = shipsGroup;
				categoriesGroup.SetActiveRecursively(false);
				shipsGroup.SetActiveRecursively(true);
				UnityEngine.Vector3 position = ships.position;
				position.y = -5;
				ships.position = position;
				RefreshItems("ship");
			}
			else if (button == "Back" || button == "BackButton")
			{
				if (button == "Back")
				{
					if (!clicked)
						yield break;
					currentButton.animation.Play();
				}
				disableButtons = true;
				// Saves the lowest price before leaving the shop.
				FindLowestPrice();
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				int exitDoor;
				// A "cameFromGame" flag of 1 is cleared, "NextMenu" is set to 2 and scene 4 loads.
				// Otherwise "NextMenu" is 1 and scene 5 loads.
				if (UnityEngine.PlayerPrefs.GetInt("cameFromGame") == 1)
				{
					UnityEngine.PlayerPrefs.SetInt("cameFromGame", 0);
					UnityEngine.PlayerPrefs.SetInt("NextMenu", 2);
					exitDoor = 4;
				}
				else
				{
					UnityEngine.PlayerPrefs.SetInt("NextMenu", 1);
					exitDoor = 5;
				}
				UnityEngine.Application.LoadLevel(exitDoor);
			}
		}
		else if (currentMenu == confirmMenu)
		{
			// Hides the popup through the button's parent, returns to the saved list, hides the
			// preview and restores the saved costume texture.
			if (button == "No")
			{
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				currentButton.transform.parent.gameObject.SetActiveRecursively(false);
				currentMenu = lastMenu;
				RefreshItems(thisShopItem.type);
				popupChar.SetActiveRecursively(false);
				if (costumeRequired)
				{
					defaultCostume.mainTexture = initialCostume;
				}
			}
			else if (button == "Coins")
			{
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				currentGroup.SetActiveRecursively(false);
				disableButtons = false;
				currentMenu = categoryMenu;
				currentItems = coins;
				currentGroup = coinsGroup;
				firstItem = firstCoin;
				lastItem = lastCoin;
				currentButton.transform.parent.gameObject.SetActiveRecursively(false);
				coinsGroup.SetActiveRecursively(true);
				UnityEngine.Vector3 position = coins.position;
				position.y = -5;
				coins.position = position;
				popupChar.SetActiveRecursively(false);
				// The coin packs are no costumes: without this a pack tapped next would be previewed.
				if (costumeRequired)
				{
					defaultCostume.mainTexture = initialCostume;
				}
				costumeRequired = false;
				RefreshItems("coin");
			}
			else if (button == "Yes")
			{
				// The costume prefs are written before the wait, so they are set even though the
				// purchase completes a second later.
				if (costumeRequired)
				{
					UnityEngine.PlayerPrefs.SetString("costume", thisShopItem.secondaryMaterial.name);
					if (thisShopItem.bigHeadForCostumes)
					{
						UnityEngine.PlayerPrefs.SetInt("bigHead", 1);
					}
					else
					{
						UnityEngine.PlayerPrefs.SetInt("bigHead", 0);
					}
				}
				currentButton.animation.Play();
				disableButtons = true;
				timer = UnityEngine.Time.time;
				while (UnityEngine.Time.time - timer < 1f)
				{
					yield return null;
				}
				disableButtons = false;
				currentButton.transform.parent.gameObject.SetActiveRecursively(false);
				// The price is parsed from the label again and subtracted, and the new balance is
				// saved immediately.
				thisShopItem.Buy();
				myMoney -= UnityScript.Lang.UnityBuiltins.parseInt(thisShopItem.price.text);
				myMoneyDisplay.text = ( string.Empty + myMoney );
				UnityEngine.PlayerPrefs.SetInt("MyMoney", myMoney);
				// For objectives 1 to 3, any "currentMission_ObjN" equal to 9 gets
				// "currentMission_ObjN_numberOf" set to 1. For example, "currentMission_Obj2" = 9
				// sets "currentMission_Obj2_numberOf".
				for (int objective = 1; objective <= 3; objective++)
				{
					string missionKey = "currentMission_Obj" + objective;
					if (UnityEngine.PlayerPrefs.GetInt(missionKey) == 9)
					{
						UnityEngine.PlayerPrefs.SetInt(missionKey + "_numberOf", 1);
						UnityEngine.MonoBehaviour.print("entrou");
					}
					UnityEngine.MonoBehaviour.print(UnityEngine.PlayerPrefs.GetInt(missionKey));
					UnityEngine.MonoBehaviour.print(missionKey);
				}
				currentMenu = lastMenu;
				// Only items with slots are selected right after buying.
				if (thisShopItem.slots.Length > 0)
				{
					thisShopItem.SetChoice();
				}
				RefreshItems(thisShopItem.type);
				popupChar.SetActiveRecursively(false);
				if (costumeRequired)
				{
					// Runs after the costume prefs are written, so CharacterChoice reads the new
					// costume.
					CharacterChoice.instance.SetCostume();
				}
			}
		}
		else if (currentMenu == shipsMenu)
		{
			if (button == "nothing")
			{
				UnityEngine.MonoBehaviour.print("Nothing");
			}
			else if (button == "Achievements")
			{
				UnityEngine.MonoBehaviour.print(button);
			}
			else if (button == "Leaderboards")
			{
				UnityEngine.MonoBehaviour.print(button);
			}
		}
	}

	/// <summary>
	/// Buys by the item's inAppReference once products have been fetched. Otherwise it only
	/// requests products with LoadProducts(1), and the tap must be repeated after
	/// OnProductsFetched.
	/// </summary>
	public virtual void Beurocracy()
	{
		if (UnityEngine.PlayerPrefs.GetInt("storeAvailable") == 1)
		{
			string inAppReference = thisShopItem.inAppReference;
			StoreManager.BuyItem(inAppReference);
			UnityEngine.Debug.Log("Buying " + inAppReference);
		}
		else
		{
			StoreManager.LoadProducts(1);
		}
	}

	/// <summary>
	/// Linear interpolation with the factor clamped. Below 0 it returns from, and above 1 it
	/// returns to. For example, from 2 to 10 at 0.25 gives 4.
	/// </summary>
	public virtual float SNFloatLerp(float from, float to, float howMuch)
	{
		if (howMuch >= 0)
		{
			if (howMuch <= 1f)
			{
				return (to - from) * howMuch + from;
			}
			return to;
		}
		else
		{
			return from;
		}
	}

	/// <summary>
	/// Unsubscribes after the first fetch and sets "storeAvailable", which Beurocracy checks before
	/// buying.
	/// </summary>
	public virtual void OnProductsFetched(string message)
	{
		storeManager.productsFetchedEvent -= OnProductsFetched;
		UnityEngine.Debug.Log("Products fetched!!!");
		UnityEngine.PlayerPrefs.SetInt("storeAvailable", 1);
	}

	/// <summary>
	/// Shows the preview character wearing the selected item's secondary texture, only in costume
	/// lists. The change is made on the shared material.
	/// </summary>
	public virtual void CheckForCostume()
	{
		if (costumeRequired)
		{
			popupChar.SetActiveRecursively(true);
			popupChar.renderer.sharedMaterial.mainTexture = thisShopItem.secondaryMaterial.mainTexture;
		}
	}

	/// <summary>
	/// The message is compared with every in-app item's reference, and each match is marked bought.
	/// </summary>
	public virtual void OnRestoreSuccessful(string message)
	{
		int index = 0;
		for (; index < inApps.Length; index++)
		{
			UnityEngine.MonoBehaviour.print("Checking if " + inApps[index].inAppReference + " is the same as " + message);
			if (inApps[index].inAppReference == message)
			{
				inApps[index].Buy();
				UnityEngine.MonoBehaviour.print("Yes, it is");
			}
			else
			{
				UnityEngine.MonoBehaviour.print("Nop, ain't workin");
			}
		}
	}

	/// <summary>
	/// Marks the item selected at purchase time as bought, then clears it, so a repeated event has
	/// no effect. The message is only logged.
	/// </summary>
	public virtual void OnPurchaseSuccessful(string message)
	{
		if (thisShopItem != null)
		{
			thisShopItem.Buy();
		}
		thisShopItem = null;
		UnityEngine.Debug.Log("Bought " + message);
	}

	/// <summary>
	/// Unsubscribes itself, so only the first failure after Start reaches this handler.
	/// </summary>
	public virtual void OnPurchaseFailed(string message)
	{
		storeManager.purchaseFailedEvent -= OnPurchaseFailed;
		UnityEngine.Debug.Log(message);
	}

}
