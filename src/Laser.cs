/*
 * Draws a line with the LineRenderer, and run records whether it is shown. Run(pointB, t) draws
 * from this object to pointB at the z taken in Start. The three-argument form draws between two
 * points with each z raised by 1. Stop hides the line.
 */
using UnityEngine;
[System.Serializable]

public class Laser : MonoBehaviour {
  
	public  Transform thisPlayer;
	public  Transform thisObject; 
	public LineRenderer line;
	public Transform myTransform;
	public bool run;
	float myZ;
 
	// Use this for initialization
	public virtual void Start () {
    myTransform=transform;
		myZ=myTransform.position.z;
	}

	public virtual void Run () {
	
		run= true;
	}
	
	/// <summary>
	/// Once run is true this leaves the line unchanged, so moving it needs one of the longer
	/// overloads.
	/// </summary>
	public virtual void Run (Vector3 pointB)
	{
		if(!run) Run(pointB,true);;
	}

	public virtual void Run (Vector3 pointB, bool t)
	{
		if(!run) line.renderer.enabled=true;
		run=true;
		line.SetPosition(0, myTransform.position);
		line.SetPosition(1, new Vector3(pointB.x, pointB.y, myZ));
	}

	public virtual void Run (Vector3 pointA, Vector3 pointB, bool t)
	{
		if(!run) line.renderer.enabled=true;
		run=true;
		line.SetPosition(0, new Vector3(pointA.x, pointA.y, pointA.z+1));
		line.SetPosition(1, new Vector3(pointB.x, pointB.y, pointB.z+1));
	}
	
	public virtual void Stop () {
		
		run=false;
		line.renderer.enabled=false;
	}
}
