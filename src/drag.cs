/*
 * Drags objects with the left mouse through this object's camera: a click raycasts up to 20 units
 * and grabs the hit object, freezing its rigidbody; it follows the ray origin until release
 * restores physics.
 */
using System;
using UnityEngine;

[Serializable]
public class drag : MonoBehaviour
{
	private Transform     @object;
	private Vector3 offSet;
	
	public void  Update (){
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			if (Physics.Raycast(ray,out hit,20)){
				@object = hit.transform;
				offSet = @object.position - ray.origin;
				if (@object.rigidbody)@object.rigidbody.isKinematic = true;
			}
		}
		else if(Input.GetMouseButtonUp (0)){
			if (@object && @object.rigidbody)@object.rigidbody.isKinematic = false;
			@object = null;
		}
		
		// Only x and y follow the mouse; z keeps its value.
		if(@object) @object.position = new Vector3(ray.origin.x + offSet.x,ray.origin.y + offSet.y,@object.position.z);	
	}
}
