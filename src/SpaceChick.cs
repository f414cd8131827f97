using System.Collections;
using UnityEngine;

/// <summary>
/// A chick waiting to be carried to her ship.
/// </summary>
[System.Serializable]
public class SpaceChick : MonoBehaviour
{
	public bool attract;
	public Transform p1;
	public Transform hair;
	// Faster than a player runs, so a chick the cologne draws reaches him.
	public float walkSpeed = 1.2f;
	GameGod gamegod;

	public virtual void LoveIfVisible()
	{
		if (attract && gameObject.active && renderer.isVisible)
			StartCoroutine_Auto(WalkToP1());
	}

	public virtual IEnumerator WalkToP1()
	{
		while (attract && p1 && renderer.isVisible && collider.enabled)
		{
			Vector3 d = new Vector3(p1.position.x - transform.position.x, p1.position.y - transform.position.y, 0);
			if (d.magnitude > walkSpeed * Time.deltaTime)
				transform.position = transform.position + d.normalized * walkSpeed * Time.deltaTime;
			yield return null;
		}
	}

	public virtual void TurnOn(Vector3 v)
	{
		gamegod = GameGod.instance;
		gameObject.active = true;
		collider.enabled = true;
		transform.position = new Vector3(v.x, v.y, transform.position.z);
		hair = gamegod.AskHair();
		hair.parent = transform;
		hair.localPosition = new Vector3(0, 0.5f, -0.1f);
	}

	/// <summary>
	/// 1 brunette, 2 blonde, 3 redhead, as the missions count them; the hair's name says which.
	/// </summary>
	public virtual int HairColor()
	{
		return System.Array.IndexOf(new string[] { "brunette", "blonde", "redhead" }, hair.name) + 1;
	}

	public virtual void TurnOff()
	{
		if (hair)
			hair = gamegod.RetrieveHair(hair);
		gameObject.active = false;
	}
}
