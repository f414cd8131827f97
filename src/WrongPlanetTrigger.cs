/*
 * When a collider on layer 29 or 30 enters, sends the matching player (29 is player1, 30 is
 * player2) to the re position through its OverridePosition coroutine, then replays anim.
 */
using System;
using UnityEngine;

[Serializable]
public class WrongPlanetTrigger : MonoBehaviour
{
	public Transform re;
	public GameObject anim;
	private Transform thisTransform;

	private Player player1;
	private Player player2;
	private GameGod gamegod;
	
	public void  Start (){
		gamegod = GameGod.instance;
		player1 = gamegod.player1;
		player2 = gamegod.player2;
	}	
	
	public void  OnTriggerEnter ( Collider c ){
		var obj = c.gameObject;
		var layer = obj.layer;
		if (layer == 29||layer == 30)
		{
			if(layer == 29) {
				player1.StartCoroutine(player1.OverridePosition(re.position));
			}
			else if (layer == 30) {
				player2.StartCoroutine(player2.OverridePosition(re.position));
			}
			// Stopping first rewinds the animation, so each entry replays it from the start.
			anim.animation.Stop();
			anim.animation.Play();
		}
	}
}
