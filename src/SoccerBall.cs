/*
 * Moves a ball or parachute crate with custom forces instead of plain gravity. FixedUpdate clamps
 * each axis of velocity, recomputes currentForce through DetectPhysics every few steps and applies
 * it through SimulatePhysics every step. Collisions decide which mode DetectPhysics uses: free
 * flight under GameGod's field once kicked, a pull toward the last planet touched, or a weaker
 * pull while resting on an asteroid. The parachute methods switch the crate between falling under
 * its canopy and being dropped again.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class SoccerBall : MonoBehaviour
{
	Transform myTransform;
	public GameObject myAnimation;
	public GameObject myGameObject;
	
	GameGod gamegod;
	
	int physicsFrame;
	Vector3 currentForce;

	
	Rigidbody myRigidbody;
	
	bool alive;
	bool touchingPlanet;
	GameObject thisGO;
	Transform thisTransform;
	float orbitime;
	Vector3 thisVector;
	public bool animate;
	bool destroying;
	bool asteroid;
	public bool parachute;
	public Transform parachuteDropObject;
	public MeshRenderer parachuteRenderer;
	bool parachuteClosed;
	public float velocityLimit = .7f;
	public float realMass = 1;
	public bool follow;
	public Transform followWho;
	public float maxFollowDistance;
	public float minFollowDistance;
	public float frameCounter;
	public AudioSource myAudioSource;
	public AudioClip ballSound;
	public bool kicked;
	public Transform myPlanet;
	public float forgetTest;
	public bool visibleNow;
	public float timer;
	public bool canSleep = true;
	
	public virtual void Awake ()
	{
		myTransform = transform;
		myRigidbody = rigidbody;
		// GameGod hides the parachute crate in its Start, which may come before this Start.
		myGameObject = gameObject;
	}
	
	public virtual void Start ()
	{
		visibleNow = true;
		alive = true;
		myAudioSource.clip = ballSound;
		// Squared once so they can be compared with SqrMagnitude2d without a square root (3
		// becomes 9).
		maxFollowDistance *= maxFollowDistance;
		minFollowDistance *= minFollowDistance;
		
		gamegod = GameGod.instance;
		myGameObject = gameObject;
		if(parachute)
			myAnimation.animation["paraclose"].speed = 2.5f;
		else if(myGameObject.name == "b")
			realMass = 3;
		kicked = true;
	}
	
	/// <summary>
	/// Every five seconds while alive and off screen, a nearly still ball (squared speed under 0.5)
	/// is frozen as kinematic. This also stops FixedUpdate's work until alive is set again.
	/// </summary>
	public virtual IEnumerator TurnIntoKinematic ()
	{
		while(alive && !visibleNow)
		{
			timer = Time.time;
			while(Time.time - timer < 5)
			{
				yield return 0;
			}
				
			if(myRigidbody.velocity.sqrMagnitude < 0.5f && !visibleNow)
			{
				alive = false;
				myRigidbody.isKinematic = true;
			}
		}
	}
	
	public virtual void FixedUpdate ()
	{
		if(alive)
		{
			Vector3 newVelocity;
			// Clamps each axis separately, not the length: with velocityLimit 0.7, a velocity of
			// (1.2, -0.9) becomes (0.7, -0.7).
			if(myRigidbody.velocity.x > velocityLimit) { newVelocity = myRigidbody.velocity; newVelocity.x = velocityLimit; myRigidbody.velocity = newVelocity; }
			else if(myRigidbody.velocity.x < -velocityLimit) { newVelocity = myRigidbody.velocity; newVelocity.x = -velocityLimit; myRigidbody.velocity = newVelocity; }
			
			if(myRigidbody.velocity.y > velocityLimit) { newVelocity = myRigidbody.velocity; newVelocity.y = velocityLimit; myRigidbody.velocity = newVelocity; }
			else if(myRigidbody.velocity.y < -velocityLimit) { newVelocity = myRigidbody.velocity; newVelocity.y = -velocityLimit; myRigidbody.velocity = newVelocity; }
		
			if(!touchingPlanet)
			{
				// The counter is reset to 0 and then incremented, so forces are recomputed every
				// 21 steps in the air and every 6 on a planet. In between, the last currentForce
				// is reused.
				if(frameCounter > 20) 
				{
					frameCounter = 0;
					DetectPhysics();
				}
			}
			else
			{
				if(frameCounter > 5) 
				{
					frameCounter = 0;
					DetectPhysics();
				}
			}
			
			SimulatePhysics();
			
			frameCounter++;
		}
	}
	
	public virtual IEnumerator UpdateParachute ()
	{
		if(parachuteClosed)
		{
			myGameObject.animation.Stop();
			yield break;
		}
		
		// Eases 20% toward a rotation that faces -z with its up opposite currentForce, then ends
		// after one frame.
		myTransform.rotation = Quaternion.Lerp(myTransform.rotation,Quaternion.LookRotation(new Vector3(0,0,-1),-currentForce),.2f);
		yield return 0;
	}
	
	public virtual void DetectPhysics ()
	{
		currentForce = new Vector3(0,0,0);
		if(animate)
			myAnimation.animation["rock"].speed = myRigidbody.angularVelocity.z * .5f;
		
		
		
		if(follow)
		{
			thisVector = Subtract2d(followWho.position,myTransform.position);
			// Both bounds were squared in Start. With maxFollowDistance 3, a target 4 units away
			// (16 >= 9) pulls at 4 times the offset. Between the bounds it pulls at 3 times, and
			// inside the minimum it does not pull at all.
			if(SqrMagnitude2d(thisVector) >= maxFollowDistance)
			{
				currentForce += thisVector * 4;	
			}
			else if(SqrMagnitude2d(thisVector) > minFollowDistance)
			{
				currentForce += thisVector * 3;	
			}
		}
		if(!touchingPlanet)
		{
			if(kicked)
			{
				orbitime += Time.deltaTime;
				 
				currentForce += gamegod.PhysicsHereObj(myTransform.position) * .7f;
				// The 0.3 scale also applies to any follow force added above. The last term pulls
				// toward y = 0 in proportion to height.
				currentForce *= .3f;
				currentForce += -new Vector3(0,myTransform.position.y*.3f,0);
			}
			else
			{
				// This assignment discards any follow force. Inside the 0.6 squared threshold, the
				// offset is divided by its squared length, which gives a magnitude of 1 over
				// distance: 0.5 units away gives 2.
				currentForce = Subtract2d(myPlanet.position,myTransform.position);

				forgetTest = currentForce.sqrMagnitude;
				if(forgetTest > .6f)
					kicked = true;
				else
					currentForce = currentForce / forgetTest * 1;
			}
		}
		else
		{
			if(!asteroid)
				currentForce += Subtract2d(thisTransform.position,myTransform.position) * realMass * .3f;
			else
				currentForce += Subtract2d(thisTransform.position,myTransform.position) * .1f;
		}
	}
	
	public virtual void SimulatePhysics ()
	{
		myRigidbody.AddForce(currentForce * realMass);	
	}
	
	public virtual IEnumerator Kill ()
	{
		yield break;
	}
	
	public virtual void OnCollisionEnter (Collision c)
	{
		thisGO = c.gameObject;		
		myAudioSource.volume = 1;
		myAudioSource.pitch = UnityEngine.Random.Range(1f,1.5f);
		if(myAudioSource.enabled) myAudioSource.Play();
		
		if(thisGO.layer == 18 || thisGO.layer == 10)
		{
			// The sound plays for every contact, before any of the layer checks.
			if(thisGO.name == "a")			
				asteroid = true;
			
			// A planet-layer object named "b" leaves the ball's state unchanged.
			if(thisGO.name == "b")		
				return;
				
			orbitime = 0;
			thisTransform = thisGO.transform;
			myPlanet = thisTransform;
			// Reflects the incoming velocity across the first contact normal. Asteroids do not
			// count as touching, so the ball stays in flight mode on them.
			myRigidbody.velocity = Vector3.Reflect(myRigidbody.velocity, c.contacts[0].normal);
			
			if(!asteroid)
				touchingPlanet = true;
		}
		else if(thisGO.layer == 16)
		{
			// The velocity is replaced by the contact normal, which sends the ball straight away
			// at unit speed.
			myRigidbody.velocity = c.contacts[0].normal;
			kicked = true;
		}
		else if(thisGO.layer == 25)
		{
			StartCoroutine(Kill());
			myRigidbody.velocity = c.contacts[0].normal;
			kicked = true;
		}
		else
		{	
			// Other contacts add the normal, so part of the old velocity is kept.
			myRigidbody.velocity += c.contacts[0].normal;
			kicked = true;
		}
	}
	
	public virtual void ParachuteFunction ()
	{
		parachuteClosed = true;
		myGameObject.collider.enabled = false;
		realMass = 3;
		velocityLimit = .7f;
	}
	
	/// <summary>
	/// Drops the crate again from its drop point, parachute open.
	/// </summary>
	public virtual void ParachuteRestart ()
	{
		parachuteClosed = false;
		myGameObject.collider.enabled = true;
		parachuteRenderer.enabled = true;
		realMass = 1;
		myTransform.position = parachuteDropObject.position;
		myRigidbody.velocity = Vector3.zero;
		// Undoes the kinematic freeze from TurnIntoKinematic and marks the crate alive and kicked,
		// so it falls in flight mode.
		myRigidbody.isKinematic = false;
		alive = true;
		kicked = true;
	}
	
	public virtual void ParachuteFunction2 ()
	{
		parachuteRenderer.enabled = false;
	}
	
	public virtual void OnCollisionExit (Collision c)
	{
		thisGO = c.gameObject;
		// Leaving any planet-layer contact clears both flags, even if another planet is still
		// being touched.
		if(c.gameObject.layer == 18 || c.gameObject.layer == 10)
		{
			asteroid = false;
			touchingPlanet = false;
		}
	}
	
	public virtual void OnDestroy ()
	{
		PrepareForDestroy();
	}
	
	public virtual void PrepareForDestroy ()
	{
		destroying = true;
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Vector3 arguments convert to Vector2, which drops z, and the result has z = 0.
	/// </summary>
	public virtual Vector3 Subtract2d (Vector2 v, Vector2 v2)
	{
		return new Vector3(v.x - v2.x,v.y - v2.y,0);
	}
	
	public virtual float SqrMagnitude2d (Vector2 v)
	{
		return v.x * v.x + v.y * v.y;
	}
}
