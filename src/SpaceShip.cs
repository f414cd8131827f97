/*
 * Chooses and drives the player's ship model. In Awake, a ship whose clip is "spaceship1" may
 * replace itself with a "SpaceshipN" prefab from Resources, and the copy that stays sets up its
 * looping idle animation in Start. Fly starts the exhaust and, where enabled, the tutorial-sign
 * timer and coin dropping. LowFuel ends coin dropping and returns to the idle loop. BlowUp
 * blackens the model, and Flip replays the clip forward or backward at a random speed.
 */
using System;

[Serializable]
public class SpaceShip : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform myTransform;

	public UnityEngine.GameObject myGameObject;

	public UnityEngine.Material blackMaterial;

	public UnityEngine.ParticleSystem myParticles;

	public UnityEngine.MeshRenderer[] spaceShipParts;

	/// <summary>
	/// While true, this keeps DropCoins spawning. LowFuel clears it, which ends that coroutine's
	/// loop.
	/// </summary>
	public bool developmentMode;

	public GameGod gamegod;

	private UnityEngine.GameObject thisCoin;

	private UnityEngine.Vector3 lastCoin;

	private UnityEngine.Transform coinParent;

	public bool doesntShake;

	public bool taken;

	public float handlingg;

	private UnityEngine.Vector3 coinDelay;

	private UnityEngine.Transform otherTransform;

	public bool tutorialSpaceShip;

	public UnityEngine.MeshRenderer tutorialSign;

	public string thisName;

	public float thisTime;

	public SpaceShip()
	{
		this.handlingg = 0.025f;
		this.coinDelay = new UnityEngine.Vector3(0.3f, 0, 0);
	}

	public virtual void Awake()
	{
		this.thisName = this.myGameObject.animation.clip.name;
		if (this.thisName == "spaceship1")
		{
			// The int overload excludes the upper bound, so skin is 1, 2 or 3.
			int skin = UnityEngine.Random.Range(1, 4);
			// One-shot flags: a 1 forces that skin once and is reset to 0, so later loads return
			// to the random pick. Ship 2 is checked before ship 3.
			if (UnityEngine.PlayerPrefs.GetInt("JUSTspaceShip2") == 1)
			{
				UnityEngine.PlayerPrefs.SetInt("JUSTspaceShip2", 0);
				this.SwitchShip(2);
			}
			else
			{
				if (UnityEngine.PlayerPrefs.GetInt("JUSTspaceShip3") == 1)
				{
					UnityEngine.PlayerPrefs.SetInt("JUSTspaceShip3", 0);
					this.SwitchShip(3);
					return;
				}
				// Skin 1 is kept as this ship, so nothing is swapped.
				if (skin == 1)
				{
					return;
				}
				// The key is built from skin, e.g. 2 gives "spaceShip2". A skin is used only if its
				// key holds 1; otherwise the current ship stays.
				if (UnityEngine.PlayerPrefs.GetInt("spaceShip" + skin) == 1)
				{
					this.SwitchShip(skin);
				}
			}
		}
	}

	public virtual void SwitchShip(int i)
	{
		// Loads the prefab named "Spaceship" plus i, e.g. 3 gives "Spaceship3". The new ship gets
		// the same parent and world position, copied one axis at a time, and then this whole game
		// object is destroyed. myGameObject now refers to the new object, which is what Start
		// compares against.
		this.myGameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Spaceship" + i, typeof(UnityEngine.GameObject)));
		this.otherTransform = this.myGameObject.transform;
		this.otherTransform.parent = this.myTransform.parent;
		UnityEngine.Vector3 position = this.otherTransform.position;
		position.x = this.myTransform.position.x;
		this.otherTransform.position = position;
		position = this.otherTransform.position;
		position.y = this.myTransform.position.y;
		this.otherTransform.position = position;
		position = this.otherTransform.position;
		position.z = this.myTransform.position.z;
		this.otherTransform.position = position;
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Start()
	{
		// Swapped for another skin in Awake: this one is destroyed at the end of the frame.
		if (this.myGameObject != this.gameObject)
		{
			return;
		}
		this.myTransform = this.transform;
		UnityEngine.Vector3 position = this.myTransform.position;
		position.z = 3.1586f;
		this.myTransform.position = position;
		// The idle clip loops until Fly changes it. spaceship2 runs at 0.65 speed.
		this.myGameObject.animation[this.thisName].wrapMode = UnityEngine.WrapMode.Loop;
		if (this.thisName == "spaceship2")
		{
			this.myGameObject.animation[this.thisName].speed = 0.65f;
		}
		this.myGameObject.animation.Play();
		this.gamegod = GameGod.instance;
		// The tutorial sign is used only when GameGod reports zero sections.
		if (this.gamegod.numberOfSections == 0)
		{
			this.tutorialSpaceShip = true;
		}
		else
		{
			this.tutorialSpaceShip = false;
		}
	}

	public virtual UnityEngine.Transform RetrieveArt()
	{
		return this.myGameObject.transform;
	}

	public virtual void Taken()
	{
	}

	public virtual void BlowUp()
	{
		this.myGameObject.animation.Stop();
		// Every part gets the shared black material. Part 1 is then hidden, so spaceShipParts
		// needs at least two entries. Only this component is destroyed, which ends its coroutines
		// and leaves the blackened model in the scene.
		for (int i = 0; i < this.spaceShipParts.Length; i++)
		{
			this.spaceShipParts[i].sharedMaterial = this.blackMaterial;
		}
		this.spaceShipParts[1].enabled = false;
		this.myParticles.Stop();
		UnityEngine.Object.Destroy(this);
	}

	public virtual void Fly()
	{
		this.myParticles.Play();
		// spaceship3 keeps looping; the other ships play out the current cycle once.
		if (this.thisName != "spaceship3")
		{
			this.myGameObject.animation[this.thisName].wrapMode = UnityEngine.WrapMode.Once;
		}
		if (this.tutorialSpaceShip)
		{
			this.StartCoroutine_Auto(this.RemoveTutorial());
		}
		if (this.developmentMode)
		{
			this.StartCoroutine_Auto(this.DropCoins());
		}
	}

	public virtual System.Collections.IEnumerator RemoveTutorial()
	{
		// Waits 2 seconds after Fly, shows the sign, then hides it 9 seconds later. thisTime is
		// restarted between the two waits.
		this.thisTime = UnityEngine.Time.time;
		while (UnityEngine.Time.time - this.thisTime < 2)
		{
			yield return null;
		}
		this.tutorialSign.enabled = true;
		this.thisTime = UnityEngine.Time.time;
		while (UnityEngine.Time.time - this.thisTime < 9)
		{
			yield return null;
		}
		this.tutorialSign.enabled = false;
	}

	public virtual System.Collections.IEnumerator DropCoins()
	{
		// An empty object named "CoinPrefab" at the origin becomes the parent of every coin.
		// thisCoin briefly refers to it and is then reused for each spawned coin.
		this.thisCoin = new UnityEngine.GameObject("CoinPrefab");
		this.coinParent = this.thisCoin.transform;
		this.coinParent.position = new UnityEngine.Vector3(0, 0, 0);
		this.thisCoin = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Coin", typeof(UnityEngine.GameObject)));
		this.lastCoin = this.myTransform.position;
		this.thisCoin.transform.position = this.lastCoin - this.coinDelay;
		this.thisCoin.transform.parent = this.coinParent;
		while (this.developmentMode)
		{
			// A coin spawns once the ship is at least 0.3 units right of the last spawn point.
			// Example: last spawn 5.0, ship at 5.31 spawns a coin at 5.01 and makes 5.31 the new
			// reference. Leftward motion never spawns a coin.
			if (!(this.myTransform.position.x - this.lastCoin.x < 0.3f))
			{
				this.thisCoin = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Coin", typeof(UnityEngine.GameObject)));
				this.lastCoin = this.myTransform.position;
				this.thisCoin.transform.position = this.lastCoin - this.coinDelay;
				this.thisCoin.transform.parent = this.coinParent;
			}
			yield return null;
		}
	}

	public virtual void Flip(bool t)
	{
		// The speed magnitude is drawn between 1.1 and 2 on each call. A negative speed when t is
		// true plays the clip in reverse.
		if (t)
		{
			this.myGameObject.animation[this.myGameObject.animation.clip.name].speed = -UnityEngine.Random.Range(1.1f, 2f);
			this.myGameObject.animation.Play();
		}
		else
		{
			this.myGameObject.animation[this.myGameObject.animation.clip.name].speed = UnityEngine.Random.Range(1.1f, 2f);
			this.myGameObject.animation.Play();
		}
	}

	public virtual void LowFuel()
	{
		this.developmentMode = false;
		this.myGameObject.animation[this.thisName].wrapMode = UnityEngine.WrapMode.Loop;
		this.myGameObject.animation.Play();
		this.myParticles.Stop();
	}
}
