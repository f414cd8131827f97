using System;
using UnityEngine;

[Serializable]
public class TriggerPoint : MonoBehaviour
{
	private GameGod gamegod;
	private Transform p1;
	private Transform myTransform;
	
	public void  Start (){
		gamegod = GameGod.instance;
		p1 = gamegod.Player1Transform();
		myTransform = transform;
	}
	
	/// <summary>
	/// Only refocuses while player one is still left of this marker; once past it, seeing it again
	/// does nothing.
	/// </summary>
	public void  OnBecameVisible (){
		if(p1.position.x >= myTransform.position.x)
		{
			return;
		}
		// Player has not made it to end
		// set camera focus to this point
		gamegod.StartCoroutine(gamegod.CameraMidFocus(myTransform.position,3000));
	}
}
