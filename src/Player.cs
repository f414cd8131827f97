using System.Collections;
using UnityEngine;

/// <summary>
/// One player: jumps between the section's planetoids, carries chicks to their ship, rides the
/// spaceship, and shows its hearts, coins and chicks.
/// </summary>
[System.Serializable]
public class Player : MonoBehaviour
{
	public Transform myTransform;
	public Rigidbody myRigidbody;
	public int heartsN;
	public int coinsN;
	public int coinsNfake;
	public int chicksN;
	public bool spaceshipMode;
	public SpaceShip spaceShip;
	// The ride: forward speed, climb or sink speed, and how fast the climb turns.
	public float flySpeed = 2.5f;
	public float climbSpeed = 1f;
	public float shipAcceleration = 6f;
	// The power from a help kit (1 to 6, 0 none) and how long it lasts.
	public int power;
	public float powerTime = 10f;
	// The magnet's reach and pull, the mine, and the weapons of powers 3 to 5 (chickhammer, car,
	// blade).
	public float magnetReach = 1.2f;
	public float magnetSpeed = 3f;
	public GameObject mine;
	public GameObject[] weapons;
	// 0 no press, 1 pressed this frame, 2 held.
	public int jumpButton;
	public bool multiplayer;
	public bool lookForControls = true;
	// Pause button on screen: x left, y bottom, z right.
	public Vector3 pausePos;
	public Planetoid[] myPlanetoids;
	public float[] myXs;
	public float rightMost;
	public float leftMost;
	public bool touchingPlanet;
	public bool tutorialPhysics;
	public int playerNumber = 1;
	public TextMesh heartsText;
	public TextMesh coinsText;
	public TextMesh chicksText;
	public GameObject tutArrow;
	public float runSpeed = 0.8f;
	public float jumpSpeed = 2.2f;
	public float holdForce = 5f;
	public float holdTime = 0.3f;
	public float maxSpeed = 4f;
	public float pushSpeed = 1.2f;
	public SpaceChick carried;
	Transform myPlanet;
	float orbitAngle;
	float orbitDistance;
	Vector3 jumpNormal;
	float jumpTime;
	bool paused;
	Vector3 pausedVelocity;
	SpaceChick lastDropped;
	bool leftShip;
	bool jumped;
	int myShadow = 200;
	GameGod gamegod;

	public virtual void Awake()
	{
		myTransform = transform;
		myRigidbody = rigidbody;
	}

	public virtual void Start()
	{
		gamegod = GameGod.instance;
		// Stable: the player lives through every section change.
		myShadow = gamegod.shadowGod.RequestShadow(myTransform, new Vector2(0.3f, 0.3f), false, true);
		UpdateHeartsGUI();
		UpdateCoinsGUI();
		UpdateChicksGUI();
	}

	public virtual void Update()
	{
		ReadControls();
		CheckPause();
		if (carried)
			carried.transform.position = new Vector3(myTransform.position.x, myTransform.position.y + 0.2f, carried.transform.position.z);
	}

	/// <summary>
	/// Touches or the mouse; in co-op the left half of the screen is player 1's, the right half
	/// player 2's. Presses on the pause button are not jumps.
	/// </summary>
	public virtual void ReadControls()
	{
		bool pressed = false, fresh = false;
		if (lookForControls && !paused)
		{
			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					if (Mine(touch.position))
					{
						pressed = true;
						fresh |= touch.phase == TouchPhase.Began;
					}
				}
			}
			else if (Input.GetMouseButton(0) && Mine(Input.mousePosition))
			{
				pressed = true;
				fresh = Input.GetMouseButtonDown(0);
			}
		}
		jumpButton = pressed ? (fresh ? 1 : 2) : 0;
	}

	public virtual bool Mine(Vector3 p)
	{
		if (OnPause(p))
			return false;
		if (!multiplayer)
			return true;
		return (p.x < Screen.width * 0.5f) == (playerNumber == 1);
	}

	public virtual bool OnPause(Vector3 p)
	{
		return p.x >= pausePos.x && p.x <= pausePos.z && p.y >= pausePos.y;
	}

	/// <summary>
	/// A fresh press on the pause button pauses the game; player 1 looks for it in co-op too.
	/// </summary>
	public virtual void CheckPause()
	{
		if (playerNumber != 1 || !lookForControls || paused)
			return;
		bool hit = false;
		for (int i = 0; i < Input.touchCount; i++)
			hit |= Input.GetTouch(i).phase == TouchPhase.Began && OnPause(Input.GetTouch(i).position);
		if (Input.touchCount == 0 && Input.GetMouseButtonDown(0))
			hit = OnPause(Input.mousePosition);
		if (hit)
			gamegod.PauseGame();
	}

	public virtual void FixedUpdate()
	{
		if (!paused && Ride())
			return;
		if (paused || spaceshipMode)
			return;
		if (touchingPlanet)
		{
			// Moved away from the surface (a drag, a respawn) it lets go of the planet.
			if (!myPlanet || Mathf.Abs((myTransform.position - myPlanet.position).magnitude - orbitDistance) > 0.05f)
			{
				myPlanet = null;
				touchingPlanet = false;
				return;
			}
			if (jumpButton == 1)
			{
				Jump();
				return;
			}
			// Runs clockwise round the planet, which is rightwards on its top.
			orbitAngle -= runSpeed / orbitDistance * Time.fixedDeltaTime;
			Vector3 centre = myPlanet.position;
			myTransform.position = new Vector3(centre.x + Mathf.Cos(orbitAngle) * orbitDistance, centre.y + Mathf.Sin(orbitAngle) * orbitDistance, myTransform.position.z);
			gamegod.InformDirection(Mathf.Sin(orbitAngle));
			return;
		}
		Vector3 force = gamegod.PhysicsHere(myTransform.position, myRigidbody.velocity.x, false);
		// Holding the press right after a jump carries the player higher.
		if (jumpButton != 0 && Time.time - jumpTime < holdTime)
			force += jumpNormal * holdForce;
		myRigidbody.AddForce(force);
		if (myRigidbody.velocity.magnitude > maxSpeed)
			myRigidbody.velocity = myRigidbody.velocity.normalized * maxSpeed;
	}

	public virtual void Jump()
	{
		jumpNormal = new Vector3(Mathf.Cos(orbitAngle), Mathf.Sin(orbitAngle), 0);
		Vector3 tangent = new Vector3(jumpNormal.y, -jumpNormal.x, 0);
		Push();
		touchingPlanet = false;
		myPlanet = null;
		jumpTime = Time.time;
		jumped = true;
		myRigidbody.velocity = jumpNormal * jumpSpeed + tangent * runSpeed;
		gamegod.ReportEvent(888, 4);
	}

	/// <summary>
	/// Landing on a planetoid stops the player on its surface, to run around it from there.
	/// </summary>
	public virtual void OnCollisionEnter(Collision c)
	{
		if (Hurts(c.gameObject))
			return;
		SoccerBall ball = c.gameObject.GetComponent<SoccerBall>();
		if (ball && !ball.parachute)
			gamegod.ReportEvent(8);
		if (touchingPlanet || paused || spaceshipMode || c.gameObject.layer != 18)
			return;
		myPlanet = c.transform;
		Vector3 d = myTransform.position - myPlanet.position;
		orbitAngle = Mathf.Atan2(d.y, d.x);
		SphereCollider planet = c.collider as SphereCollider;
		float radius = planet != null ? planet.radius * Mathf.Max(myPlanet.lossyScale.x, myPlanet.lossyScale.y) : d.magnitude;
		// A little inside touching distance, so the contact lasts while running.
		orbitDistance = radius + myTransform.lossyScale.x * 0.45f;
		myRigidbody.velocity = Vector3.zero;
		myTransform.position = new Vector3(myPlanet.position.x + Mathf.Cos(orbitAngle) * orbitDistance, myPlanet.position.y + Mathf.Sin(orbitAngle) * orbitDistance, myTransform.position.z);
		touchingPlanet = true;
		Push();
		// The seconds off the ground since it jumped off a planetoid.
		if (jumped)
			gamegod.ReportEvent(7, (int)(Time.time - jumpTime));
		jumped = false;
		// GameGod saves the run in the new section and counts the ride's coins.
		if (leftShip)
		{
			leftShip = false;
			gamegod.DeactivateSpaceShipMode();
		}
	}

	/// <summary>
	/// Landing on or jumping off an asteroid ("a") or a rock ("b") pushes it away along the
	/// contact; it flies on until it strikes something.
	/// </summary>
	public virtual void Push()
	{
		if (myPlanet.name == "a" || myPlanet.name == "b")
			myPlanet.rigidbody.velocity = new Vector3(-Mathf.Cos(orbitAngle), -Mathf.Sin(orbitAngle), 0) * pushSpeed;
	}

	public virtual void OnTriggerEnter(Collider c)
	{
		if (Hurts(c.gameObject) || RideTouch(c))
			return;
		SpaceChick chick = c.GetComponent<SpaceChick>();
		if (chick && chick != carried && chick != lastDropped)
		{
			PickUp(chick);
			return;
		}
		PlanetChick ship = c.GetComponent<PlanetChick>();
		if (ship && carried)
		{
			int hairColor = carried.HairColor();
			carried.TurnOff();
			carried = null;
			gamegod.ChickSavedBy(playerNumber);
			gamegod.ReportEvent(3, 0, hairColor);
		}
	}

	/// <summary>
	/// Enemies (layer 25) and the level's limits cost a heart; a limit also sends the player back
	/// the way it came.
	/// </summary>
	public virtual bool Hurts(GameObject g)
	{
		bool limit = System.Array.IndexOf(gamegod.levelLimit, g.transform) >= 0;
		if ((g.layer != 25 && !limit) || paused || heartsN <= 0)
			return false;
		if (limit)
			myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, -myRigidbody.velocity.y, 0);
		LoseHeart();
		return true;
	}

	/// <summary>
	/// The last heart ends the run, counted for the missions; a player riding takes the ship down too.
	/// </summary>
	public virtual void LoseHeart()
	{
		if (heartsN <= 0)
			return;
		heartsN--;
		UpdateHeartsGUI();
		if (heartsN > 0)
			return;
		if (spaceshipMode)
			gamegod.ReportEvent(888, 3);
		if (gamegod.ChicksSaved() == 0)
			gamegod.ReportEvent(888, 1);
		gamegod.StartCoroutine_Auto(gamegod.KillCam());
		if (spaceshipMode && spaceShip)
			spaceShip.BlowUp();
	}

	public virtual void OnTriggerExit(Collider c)
	{
		if (lastDropped && c.gameObject == lastDropped.gameObject)
			lastDropped = null;
	}

	/// <summary>
	/// Carrying one already swaps them: the carried chick is left on the new one's spot.
	/// </summary>
	public virtual void PickUp(SpaceChick chick)
	{
		if (carried)
		{
			carried.transform.position = chick.transform.position;
			carried.collider.enabled = true;
			lastDropped = carried;
			gamegod.ReportEvent(10);
		}
		carried = chick;
		chick.collider.enabled = false;
		gamegod.ActivateArrow(myTransform);
	}

	public virtual void PauseMe(bool t)
	{
		if (t == paused)
			return;
		paused = t;
		if (t)
			pausedVelocity = myRigidbody.velocity;
		myRigidbody.velocity = t ? Vector3.zero : pausedVelocity;
		myRigidbody.isKinematic = t;
	}

	public virtual void RemovePartsBeforeDestroy()
	{
		touchingPlanet = false;
		myPlanet = null;
		myPlanetoids = null;
	}

	public virtual void UpdateHeartsGUI()
	{
		heartsText.text = heartsN.ToString();
	}

	public virtual void UpdateCoinsGUI()
	{
		coinsText.text = coinsN.ToString();
	}

	public virtual void UpdateChicksGUI()
	{
		chicksText.text = chicksN.ToString();
	}

	public virtual IEnumerator OverridePosition(Vector3 v)
	{
		RemovePartsBeforeDestroy();
		myRigidbody.velocity = Vector3.zero;
		myTransform.position = new Vector3(v.x, v.y, myTransform.position.z);
		yield break;
	}

	/// <summary>
	/// Out of the ship: it is left behind. Landing in the next section ends the ride.
	/// </summary>
	public virtual void LowFuel()
	{
		if (!spaceshipMode)
			return;
		spaceshipMode = false;
		myRigidbody.velocity = Vector3.zero;
		if (spaceShip)
		{
			spaceShip.LowFuel();
			if (spaceShip.myTransform.parent == myTransform)
				spaceShip.myTransform.parent = null;
		}
		spaceShip = null;
		leftShip = true;
	}

	public virtual void OneMoreChick()
	{
		chicksN++;
		UpdateChicksGUI();
	}

	public virtual void TutArrow()
	{
		tutArrow.SetActiveRecursively(true);
	}

	public virtual void NoTutArrow()
	{
		tutArrow.SetActiveRecursively(false);
	}

	/// <summary>
	/// While it lasts: the magnet draws coins in, a mine is left where the player first stands,
	/// the weapon is carried, the cologne draws the chicks to this player.
	/// </summary>
	public virtual IEnumerator ActivatePower(int power)
	{
		this.power = power;
		if (power == 6)
			gamegod.ChickDehodorant(myTransform);
		GameObject weapon = power >= 3 && power <= 5 ? weapons[power - 3] : null;
		if (weapon)
			weapon.active = true;
		float start = Time.time;
		while (Time.time - start < powerTime)
		{
			if (power == 1)
				Magnet();
			if (weapon)
				weapon.transform.position = myTransform.position;
			if (power == 2 && touchingPlanet && !mine.active)
			{
				mine.transform.position = myTransform.position;
				mine.active = true;
			}
			yield return null;
		}
		if (power == 6)
			gamegod.ChickOffDehodorant();
		if (weapon)
			weapon.active = false;
		if (power == 2)
			mine.active = false;
		if (this.power == power)
			this.power = 0;
	}

	/// <summary>
	/// The coin section's coins within reach move toward the player.
	/// </summary>
	public virtual void Magnet()
	{
		if (!gamegod.myCoinSection)
			return;
		Transform coins = gamegod.myCoinSection.transform;
		for (int i = 0; i < coins.childCount; i++)
		{
			Transform coin = coins.GetChild(i);
			Vector3 d = myTransform.position - coin.position;
			d.z = 0;
			if (coin.name == "Coin" && d.magnitude < magnetReach)
				coin.position = coin.position + d.normalized * Mathf.Min(d.magnitude, magnetSpeed * Time.deltaTime);
		}
	}

	public virtual IEnumerator DemoEnd()
	{
		yield break;
	}

	/// <summary>
	/// Brings player 2 next to player 1, just behind and above, to fall back in.
	/// </summary>
	public virtual void CenterInCamera(Vector3 v)
	{
		StartCoroutine_Auto(OverridePosition(v + new Vector3(-0.3f, 0.3f, 0)));
	}

	public virtual void BloodMoney()
	{
		coinsN++;
		coinsNfake++;
		UpdateCoinsGUI();
	}

	/// <summary>
	/// In the ship it flies on by itself: a held press climbs, no press sinks. Waiting for the
	/// other player, or between the ride and the next section (nothing to pull), it stays put.
	/// </summary>
	public virtual bool Ride()
	{
		if (!spaceshipMode)
			return gamegod.section == null;
		if (!gamegod.spaceshipMode)
		{
			myRigidbody.velocity = Vector3.zero;
			return true;
		}
		float climb = jumpButton != 0 ? climbSpeed : -climbSpeed;
		float step = shipAcceleration * Time.fixedDeltaTime;
		float vy = Mathf.Clamp(climb, myRigidbody.velocity.y - step, myRigidbody.velocity.y + step);
		myRigidbody.velocity = new Vector3(flySpeed, vy, 0);
		return true;
	}

	/// <summary>
	/// The section's ship, and the coin section's coins and hearts.
	/// </summary>
	public virtual bool RideTouch(Collider c)
	{
		GameObject g = c.gameObject;
		SpaceShip ship = g.GetComponent<SpaceShip>();
		if (ship)
		{
			if (!spaceshipMode)
				EnterShip(ship);
			return true;
		}
		if (g.name == "Coin")
		{
			g.active = false;
			coinsN++;
			coinsNfake++;
			UpdateCoinsGUI();
			return true;
		}
		if (g.name == "Heart")
		{
			g.active = false;
			heartsN++;
			UpdateHeartsGUI();
			return true;
		}
		return false;
	}

	/// <summary>
	/// The first one in takes the ship along; in co-op the other one rides beside it, and the
	/// ride starts when both are in.
	/// </summary>
	public virtual void EnterShip(SpaceShip ship)
	{
		spaceshipMode = true;
		spaceShip = ship;
		// A chick carried in is left behind: the coin section turns the chicks off.
		carried = null;
		touchingPlanet = false;
		myPlanet = null;
		myRigidbody.velocity = Vector3.zero;
		myTransform.position = new Vector3(ship.myTransform.position.x, ship.myTransform.position.y, myTransform.position.z);
		if (!ship.taken)
		{
			ship.taken = true;
			ship.myTransform.parent = myTransform;
			ship.Fly();
		}
		gamegod.ActivateSpaceShipMode();
	}
}
