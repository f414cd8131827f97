using UnityEngine;

/// <summary>
/// A chick waiting to be carried to her ship.
/// </summary>
[System.Serializable]
public class SpaceChick : MonoBehaviour
{
	public bool attract;
	public Transform p1;

	public virtual void LoveIfVisible()
	{
	}

	public virtual void TurnOn(Vector3 v)
	{
	}

	public virtual void TurnOff()
	{
	}
}
