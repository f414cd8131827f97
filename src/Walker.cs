/*
 * Runs a small creature that walks around the planet it stands on and dies on impact. In Start, a
 * non-minhoca walker is swapped for a fresh "Walker" prefab while fewer than five sections exist.
 * Otherwise the walker finds the planet below by raycast, parents itself to it and stores its
 * distance from the planet center. It walks only while visibleNow is set, and the visibility
 * callbacks stop that movement after 10 seconds out of view. Die moves the shared effects to the
 * walker, credits GameGod with a kill and destroys the walker.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Walker : MonoBehaviour
{
	private RaycastHit hit;

	private int counter;

	public Transform myTransform;

	private Vector3 thisGravity;

	public GameObject myAnimation;

	public Rigidbody thisRigidbody;

	private Vector3 planetNormal;

	public GameGod gamegod;

	private float myZ;

	private Vector3 lastNormal;

	private Transform myPlanet;

	private Vector3 myGravity;

	private float distanceToPlanet;

	private ParticleSystem liquidParticles;

	private Transform liquidParticlesT;

	private Transform powT;

	private GameObject powG;

	private float timer;

	private bool visibleNow;

	private bool turningInvisible;

	public bool minhoca;

	private string objName;

	public bool destroying;

	public virtual void OnBecameVisible()
	{
		this.visibleNow = true;
		this.turningInvisible = false;
		this.myAnimation.animation.Play();
	}

	public virtual void OnBecameInvisible()
	{
		if (this.visibleNow && !this.gamegod.gameover)
		{
			this.StartCoroutine_Auto(this.TurnInvisible());
		}
	}

	/// <summary>
	/// Walking stops only after 10 seconds out of view. OnBecameVisible clears turningInvisible,
	/// which cancels the stop. timer is a shared field, so a newer call restarts the wait for an
	/// older one as well.
	/// </summary>
	public virtual IEnumerator TurnInvisible()
	{
		this.timer = UnityEngine.Time.time;
		this.turningInvisible = true;
		while (UnityEngine.Time.time - this.timer < 10)
		{
			yield return null;
		}
		if (!this.gamegod.gameover)
		{
			if (this.turningInvisible)
			{
				this.myAnimation.animation.Stop();
				this.visibleNow = false;
			}
		}
	}

	public virtual void Awake()
	{
		this.planetNormal = new Vector3(0, -1, 0);
		this.myTransform = this.transform;
		if (!this.minhoca)
		{
			this.myAnimation.animation["walker"].speed = 0.7f;
		}
		else
		{
			this.myAnimation.animation["Take 001"].speed = 0.7f;
			this.myAnimation.animation["Take 001"].wrapMode = WrapMode.Loop;
		}
	}

	public virtual void Start()
	{
		this.gamegod = GameGod.instance;
		if (!this.minhoca && this.gamegod.numberOfSections < 5)
		{
			// The replacement copies x, y and rotation, is nudged along its own axes by (0.05,
			// -0.07), and takes the same parent and a fixed local z. This walker is then
			// destroyed. myPlanet holds the replacement only while it is being placed.
			GameObject replacement = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Walker", typeof(GameObject)));
			this.myPlanet = replacement.transform;
			Vector3 position = this.myPlanet.position;
			position.x = this.myTransform.position.x;
			this.myPlanet.position = position;
			position = this.myPlanet.position;
			position.y = this.myTransform.position.y;
			this.myPlanet.position = position;
			this.myPlanet.rotation = this.myTransform.rotation;
			this.myPlanet.position = this.myPlanet.position + this.myPlanet.TransformDirection(new Vector3(0.05f, -0.07f, 0));
			this.myPlanet.parent = this.myTransform.parent;
			Vector3 localPosition = this.myPlanet.localPosition;
			localPosition.z = 0.01525545f;
			this.myPlanet.localPosition = localPosition;
			this.ForceDie();
		}
		else
		{
			// Only layer 18 is hit. The ray reaches twice the walker's y scale below it.
			Physics.Raycast(this.myTransform.position, this.myTransform.TransformDirection(Vector3.down), out this.hit, this.myTransform.lossyScale.y * 2, 1 << 18);
			this.myPlanet = this.hit.transform;
			if (this.minhoca)
			{
				// Snaps onto the hit surface, lifted along the normal by the y scale, or 1.5 times
				// that for minhoca. Parenting to the planet makes the walker move with it.
				this.myTransform.position = this.hit.point + this.hit.normal * this.myTransform.lossyScale.y * 1.5f;
			}
			else
			{
				this.myTransform.position = this.hit.point + this.hit.normal * this.myTransform.lossyScale.y * 1;
			}
			this.myTransform.parent = this.myPlanet;
			// Measured in the xy plane. Update pulls the walker back to this radius.
			this.myGravity = this.Subtract2d(this.myTransform.position, this.myPlanet.position);
			this.distanceToPlanet = this.myGravity.magnitude;
			this.liquidParticles = this.gamegod.liquidParticles;
			this.liquidParticlesT = this.liquidParticles.transform;
			this.powT = this.gamegod.powT;
			this.powG = this.powT.gameObject;
		}
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		GameObject other = c.gameObject;
		if (other.layer == 18)
		{
			bool asteroid = false;
			bool rock = false;
			if (other.name == "a")
			{
				asteroid = true;
			}
			else if (other.name == "b")
			{
				rock = true;
			}
			if (asteroid || rock)
			{
				// The walker dies only if the relative velocity along the contact normal exceeds
				// 0.3, and only while it is visible and not counting down to invisible.
				// ReportEvent's second argument is 2 for minhoca and 4 otherwise; the third is 1
				// for "a" and 2 for "b".
				if (!(Vector3.Dot(c.contacts[0].normal, c.relativeVelocity) <= 0.3f) && !this.turningInvisible && this.visibleNow)
				{
					this.gamegod.StartCoroutine_Auto(this.gamegod.CameraFocus(this.myTransform.position, 3));
					this.gamegod.StartCoroutine_Auto(this.gamegod.SlowMotionMoment());
					this.Die();
					if (this.minhoca)
					{
						if (asteroid)
						{
							this.gamegod.ReportEvent(4, 2, 1);
						}
						else if (rock)
						{
							this.gamegod.ReportEvent(4, 2, 2);
						}
					}
					else if (asteroid)
					{
						this.gamegod.ReportEvent(4, 4, 1);
					}
					else if (rock)
					{
						this.gamegod.ReportEvent(4, 4, 2);
					}
				}
			}
		}
		else if (other.layer == 26 || other.layer == 22)
		{
			// Layers 26 and 22 kill on any contact and are reported without the third argument.
			this.Die();
			if (this.minhoca)
			{
				this.gamegod.ReportEvent(4, 2);
			}
			else
			{
				this.gamegod.ReportEvent(4, 4);
			}
		}
	}

	public virtual void Die()
	{
		// Cleared first so that Update stops moving the walker. Die needs the effect references
		// set in Start's else branch.
		this.visibleNow = false;
		Vector3 position = this.liquidParticlesT.position;
		position.x = this.myTransform.position.x;
		this.liquidParticlesT.position = position;
		position = this.liquidParticlesT.position;
		position.y = this.myTransform.position.y;
		this.liquidParticlesT.position = position;
		// The effects are moved only in x and y and keep their own depth.
		this.liquidParticles.Simulate(0.005f, true);
		this.liquidParticles.Play(true);
		position = this.powT.position;
		position.x = this.myTransform.position.x;
		this.powT.position = position;
		position = this.powT.position;
		position.y = this.myTransform.position.y;
		this.powT.position = position;
		this.powG.animation.Play();
		this.gamegod.AdditionalKill();
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void ForceDie()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Update()
	{
		if (this.visibleNow)
		{
			// Faces up along the planet-to-walker vector, steps forward, then recomputes that
			// vector. On every 31st frame the counter resets and the walker is pulled back to
			// distanceToPlanet. Example: radius 2 that has drifted to 2.03 returns to 2.
			this.myTransform.rotation = Quaternion.LookRotation(Vector3.forward, this.myGravity);
			this.RunPlanet();
			this.myGravity = this.Subtract2d(this.myTransform.position, this.myPlanet.position);
			if (this.counter >= 30)
			{
				this.counter = 0;
				this.myTransform.position = this.myPlanet.position + this.myGravity.normalized * this.distanceToPlanet;
			}
			else
			{
				this.counter++;
			}
		}
	}

	public virtual void RunPlanet()
	{
		if (!this.minhoca)
		{
			// Moves along local -x at 0.6 units per second, or 0.25 for minhoca.
			this.myTransform.position = this.myTransform.position + this.myTransform.TransformDirection(new Vector3(-1, 0, 0)) * 0.6f * Time.deltaTime;
		}
		else
		{
			this.myTransform.position = this.myTransform.position + this.myTransform.TransformDirection(new Vector3(-1, 0, 0)) * 0.25f * Time.deltaTime;
		}
	}

	public virtual Vector3 SNVector3Lerp(Vector3 from, Vector3 to, float howMuch)
	{
		// Interpolates only x and y and keeps from.z. Example: from (0, 0, 5) to (10, 4, 0) at
		// 0.25 gives (2.5, 1, 5).
		return new Vector3((to.x - from.x) * howMuch + from.x, (to.y - from.y) * howMuch + from.y, from.z);
	}

	public virtual Vector3 Subtract2d(Vector3 v, Vector3 v2)
	{
		return new Vector3(v.x - v2.x, v.y - v2.y, 0);
	}

	public virtual float MathAbs(float f)
	{
		if (!(f >= 0))
		{
			f *= -1;
		}
		return f;
	}

	public virtual void PrepareForDestroy()
	{
		this.destroying = true;
		// This also ends a pending TurnInvisible.
		this.StopAllCoroutines();
	}
}
