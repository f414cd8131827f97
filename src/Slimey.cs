/*
 * An enemy that rides a planet through a proxy parent. Start finds the planet under it with a
 * short raycast on layer 18, moves fakeParent onto that planet and puts itself under fakeParent.
 * While the renderer is visible, MyUpdate copies the planet's position and rotation onto
 * fakeParent each frame. A collision reports an event to GameGod and plays "explode". Die moves
 * GameGod's shared splash particles and pow object to this spot, hides the enemy and counts a
 * kill.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Slimey : MonoBehaviour
{
	public Transform myTransform;
	public GameObject myGameObject;
	public GameGod gamegod;
	public Transform fakeParent;
	Transform myPlanet;
	ParticleSystem liquidParticles;
	Transform liquidParticlesT;
	Transform powT;
	GameObject powG;
	
	bool visibleNow;
	bool dead;
	public bool hardMode;
	float myZ;
	public virtual void OnBecameVisible ()
	{
		visibleNow = true;
		// The coroutine stops itself once visibility ends, so each return to view starts it again.
		if(!dead) StartCoroutine(MyUpdate());
	}
	
	public virtual void OnBecameInvisible ()
	{
		visibleNow = false;
	}
	// Use this for initialization	
	public virtual void Start ()
	{
		gamegod = GameGod.instance;
		// In hard mode the enemy exists only once GameGod has at least five sections.
		if(hardMode && gamegod.numberOfSections < 5) Destroy(gameObject);
		else
		{
			fakeParent.parent = myTransform.parent;
			fakeParent.localScale = new Vector3(1,1,1);
			myZ = myTransform.position.z;
			
			RaycastHit hit = new RaycastHit();
			// The cast starts at a fixed z, 0.2 units along the enemy's local up, and reaches 1.1
			// units along its local down, so it finds only a planet directly beneath it.
			Physics.Raycast(new Vector3(myTransform.position.x,myTransform.position.y,3.158607f) + myTransform.TransformDirection(Vector3.up) * .2f, myTransform.TransformDirection(Vector3.down),out hit, 1.1f,1<<18);
			myPlanet = hit.transform;
			fakeParent.position = myPlanet.position;
			fakeParent.rotation = myPlanet.rotation;
			myTransform.parent = fakeParent;
			Vector3 newPosition = myTransform.position;
			newPosition.z = myZ;
			myTransform.position = newPosition;
			powT = gamegod.powT;
			powG = powT.gameObject;
			liquidParticles = gamegod.liquidParticles;
			
			liquidParticlesT = liquidParticles.transform;
			
			myGameObject.animation["explode"].speed = 1.7f;
			
			// With collisions against its own planet ignored, resting on that planet does not
			// raise OnCollisionEnter.
			Physics.IgnoreCollision (myTransform.collider,hit.collider);
		}
	}
	
	public virtual IEnumerator MyUpdate ()
	{
		while(visibleNow)
		{
			fakeParent.position = myPlanet.position;
			fakeParent.rotation = myPlanet.rotation;
		
			yield return 0;
		}
	}
	
	public virtual void OnCollisionEnter (Collision c)
	{	
		GameObject myGO = c.gameObject;
		bool left = false;
		bool right = false;
		if(myGO.name == "a")
		{
			left = true;	
		}
		else if(myGO.name == "b")
		{
			right = true;	
		}
		
		// The third argument is 1 for a collider named "a" and 2 for one named "b"; any other name
		// reports without it.
		if(left)
		gamegod.ReportEvent(4,1,1);			
		else if(right)
		gamegod.ReportEvent(4,1,2);			
		else
		gamegod.ReportEvent(4,1);			
					
		myGameObject.animation.Play("explode");
	}
	
	public virtual void Die ()
	{
		Vector3 newPosition;
		
		// Only x and y are copied, so the particles and the pow object keep their own z.
		newPosition = liquidParticlesT.position;
		newPosition.x = myTransform.position.x;
		liquidParticlesT.position = newPosition;
		newPosition = liquidParticlesT.position;
		newPosition.y = myTransform.position.y;
		liquidParticlesT.position = newPosition;
		
		liquidParticles.Simulate(0.005f,true);
		liquidParticles.Play(true);
		newPosition = powT.position;
		newPosition.x = myTransform.position.x;
		powT.position = newPosition;
		newPosition = powT.position;
		newPosition.y = myTransform.position.y;
		powT.position = newPosition;
		
		powG.animation.Play();
		
		myTransform.localScale = new Vector3(0,0,0);
		gameObject.active = false;
		dead = true;
		gamegod.AdditionalKill();
	}
	
	/// <summary>
	/// Interpolates x and y only and keeps from.z: from (0,0,5) to (10,4,9) at 0.5 gives (5,2,5).
	/// </summary>
	public virtual Vector3 SNVector3Lerp (Vector3 from, Vector3 to, float howMuch)
	{
		return new Vector3((to.x - from.x) * howMuch + from.x,(to.y - from.y) * howMuch + from.y,from.z);
	}
}
