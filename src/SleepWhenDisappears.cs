/*
 * Makes the assigned rigidbody kinematic while offscreen and restores physics once it becomes
 * visible.
 */
using UnityEngine;
[System.Serializable]
public class SleepWhenDisappears : MonoBehaviour
{
    public Rigidbody thisRigidbody;
    public virtual void OnBecameVisible() => thisRigidbody.isKinematic = false;
    public virtual void OnBecameInvisible() => thisRigidbody.isKinematic = true;
}
