/*
 * Shows a tap prompt while a player is inside this trigger and polls for that player's jump
 * button. OnTriggerEnter counts contacts from layer 29 (player one) and layer 30 (player two),
 * turns the prompt on and starts WaitForTap; OnTriggerExit lowers the count and hides the prompt
 * at zero. WaitForTap ends on the first nonzero jumpButton of a player who is inside, and checks
 * player two only in multiplayer.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ShopTrigger : MonoBehaviour
{
	GameObject thisGO;
	int numberOfContacts;
	int theLayer;
	
	Player player1;
	Player player2;
	bool player1In;
	bool player2In;
	
	public bool tutorialPhysics;
	
	GameGod gamegod;
	bool multiplayer;	
	public MeshRenderer tapToEnter;
	bool checkForTap;
	
	public virtual void Start ()
	{
		gamegod = GameGod.instance;
		multiplayer = gamegod.multiplayer;
		player1 = gamegod.player1;
		player2 = gamegod.player2;
	}
	
	public virtual void OnTriggerEnter (Collider c)
	{
		thisGO = c.gameObject;
		theLayer = thisGO.layer;
		if(theLayer == 29 || theLayer == 30)
		{
			numberOfContacts++;	
			if(theLayer == 29) player1In = true;
			else if(theLayer == 30) player2In = true;
			
			// This flag stops a second polling coroutine from starting when another contact
			// enters. It stays true after WaitForTap finds a press, so a new poll can start only
			// after the count has dropped to zero.
			if(!checkForTap)
			{
				checkForTap =  true;
				tapToEnter.enabled = true;
				StartCoroutine(WaitForTap());
			}
			
			if(tutorialPhysics) player1.tutorialPhysics = true;
		}
	}
	
	public virtual void OnTriggerExit (Collider c)
	{
		thisGO = c.gameObject;
		theLayer = thisGO.layer;
		if(theLayer == 29 || theLayer == 30)
		{
			numberOfContacts--;	
			if(theLayer == 29) player1In = false;
			else if(theLayer == 30) player2In = false;
		}
		if(numberOfContacts <= 0)
		{
			checkForTap = false;
			tapToEnter.enabled = false;
		}
	}
	
	public virtual IEnumerator WaitForTap ()
	{
		while(checkForTap)
		{
			if(multiplayer)
			{
				if(player1In)
				{
					if(player1.jumpButton != 0) 
						{
							print("entrou");
							yield break;
						}
				}
				if(player2In)
				{
					if(player2.jumpButton != 0) 
						{
							print("entrou");
							yield break;
						}
				}
			}
			else
			{
				if(player1In)
				{
					if(player1.jumpButton != 0) 
					{
						print("entrou");
						yield break;
					}
				}	
			}
			yield return 0;
		}
	}
}
