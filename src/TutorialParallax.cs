/*
 * Shifts an object along x, against the camera, every frame for a parallax effect, and also turns
 * world objects around y.
 */
using System;

[Serializable]
public class TutorialParallax : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform myTransform;

	private UnityEngine.Vector3 myLocalPos;

	public UnityEngine.Transform myCamera;

	public bool worldObject;

	private float ratio;

	private float myLocalScale;

	public virtual void Awake()
	{
		this.myTransform = this.transform;
		this.myCamera = UnityEngine.Camera.main.transform;
		this.myLocalPos = this.myTransform.localPosition;
		if (this.worldObject)
		{
			this.ratio = 0.05f;
		}
		else
		{
			this.ratio = 0.3f;
		}
		this.myLocalScale = this.myTransform.localScale.x;
	}

	public virtual void Update()
	{
		// Restoring the saved local position first stops the offset from building up over frames.
		// Example: camera x 10, object x 4 and ratio 0.3 give 4 - 6 * 0.3 = 2.2.
		this.myTransform.localPosition = this.myLocalPos;
		UnityEngine.Vector3 position = this.myTransform.position;
		position.x = this.myTransform.position.x - (this.myCamera.position.x - this.myTransform.position.x) * this.ratio;
		this.myTransform.position = position;
		if (this.worldObject)
		{
			UnityEngine.Vector3 eulerAngles = this.myTransform.eulerAngles;
			// The yaw uses the already shifted x: 9 degrees per unit of camera distance, around
			// 180.
			eulerAngles.y = 180 + (this.myCamera.position.x - this.myTransform.position.x) * 0.1f * 90;
			this.myTransform.eulerAngles = eulerAngles;
		}
	}
}
