/*
 * Shifts this object sideways once at start by how far cameraSize scaled by the screen's
 * width-to-height ratio differs from cameraSize scaled by 1.5, then removes the component.
 */
using System;
using UnityEngine;

[Serializable]
public class SecondaryAdjustableGUI : MonoBehaviour
{
    public bool adjustLeft;

    public bool adjustRight;

    public float cameraSize;

    private float iPhoneSize;

    private float thisFloat;

    private float newSize;

    private Transform myTransform;

    public SecondaryAdjustableGUI()
    {
        this.cameraSize = 2.5f;
        this.iPhoneSize = 1.5f;
    }

    public virtual void Start()
    {
        this.myTransform = this.transform;
        // Example: cameraSize 2.5 on a 1136x640 screen gives newSize 2.5*1.775 = 4.4375 and
        // iPhoneSize 3.75, a shift of 0.6875; a screen narrower than 3:2 gives a negative shift.
        this.iPhoneSize = this.cameraSize * 1.5f;
        this.newSize = Screen.width;
        this.newSize = this.cameraSize * (this.newSize / Screen.height);
        // Moves left when adjustLeft is set and right in every other case.
        if (this.adjustLeft)
        {
            this.thisFloat = this.newSize - this.iPhoneSize;
            Vector3 position = this.myTransform.position;
            position.x = this.myTransform.position.x - this.thisFloat;
            this.myTransform.position = position;
        }
        else
        {
            this.thisFloat = this.newSize - this.iPhoneSize;
            Vector3 position = this.myTransform.position;
            position.x = this.myTransform.position.x + this.thisFloat;
            this.myTransform.position = position;
        }
        UnityEngine.Object.Destroy(this);
    }
}
