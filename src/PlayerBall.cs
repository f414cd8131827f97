/*
 * Moves the attached object across the x–z plane while W, S, A or D is held, stepping a fixed
 * distance every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerBall : MonoBehaviour
{
	private float speed;
	
	public PlayerBall() {
		// Distance per frame, not scaled by time: at 60 frames per second this is 12 units a
		// second.
		speed = 0.2f;
	}
	
	public void  Start (){
	
	}
	
	public void  Update (){
		if(Input.GetKey("w"))
			transform.position = transform.position+new Vector3(0,0,speed);
		if(Input.GetKey("s"))
			transform.position = transform.position+new Vector3(0,0,-speed);
		if(Input.GetKey("a"))
			transform.position = transform.position+new Vector3(-speed,0,0);
		if(Input.GetKey("d"))
			transform.position = transform.position+new Vector3(speed,0,0);
	}
}
