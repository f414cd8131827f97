using System.Collections;
using UnityEngine;

/// <summary>
/// An enemy ship that keeps pace with the riders and fires its laser at them.
/// </summary>
[System.Serializable]
public class EnemyUFO : MonoBehaviour
{
	public GameObject prefabGameObject;
	public bool p1Stealth;
	public bool p2Stealth;

	public virtual IEnumerator Activate(Vector3 v)
	{
		yield break;
	}

	public virtual void MoveAway()
	{
	}
}
