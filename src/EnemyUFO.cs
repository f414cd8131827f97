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
	public Laser laser;
	// Where it keeps from its target, how often it shoots, and how long it aims before a shot.
	public Vector3 offset = new Vector3(-1.5f, 0.8f, 0);
	public float fireEvery = 2f;
	public float aimTime = 0.5f;
	public float beamTime = 0.3f;
	Transform myTransform;
	GameGod gamegod;
	// Each Activate or MoveAway starts a new run, which ends the one before.
	int run;
	int shots;

	public virtual IEnumerator Activate(Vector3 v)
	{
		gamegod = GameGod.instance;
		myTransform = transform;
		myTransform.position = new Vector3(v.x, v.y, myTransform.position.z);
		int me = ++run;
		float lastShot = Time.time;
		while (run == me)
		{
			Player target = Target();
			if (target)
			{
				Vector3 goal = target.myTransform.position + offset;
				goal.z = myTransform.position.z;
				myTransform.position = Vector3.Lerp(myTransform.position, goal, Mathf.Min(1f, 3f * Time.deltaTime));
				if (Time.time - lastShot > fireEvery && (goal - myTransform.position).magnitude < 1.5f)
				{
					lastShot = Time.time;
					StartCoroutine_Auto(Shoot(target, me));
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Aims where the target will be if it keeps its course; changing course dodges the shot.
	/// </summary>
	public virtual IEnumerator Shoot(Player target, int me)
	{
		shots++;
		Vector3 aim = target.myTransform.position + target.myRigidbody.velocity * aimTime;
		float start = Time.time;
		while (Time.time - start < aimTime)
			yield return null;
		if (run != me)
			yield break;
		laser.Run(aim, true);
		Vector3 from = new Vector3(myTransform.position.x, myTransform.position.y, aim.z);
		RaycastHit hit;
		if (Physics.Raycast(from, (aim - from).normalized, out hit, (aim - from).magnitude + 0.5f, (1 << 29) | (1 << 30)))
		{
			Player hurt = hit.collider.GetComponent<Player>();
			if (hurt && hurt.spaceshipMode)
				hurt.LoseHeart();
		}
		start = Time.time;
		while (Time.time - start < beamTime)
			yield return null;
		laser.Stop();
	}

	/// <summary>
	/// In co-op the two riders take turns; a stealthy one is left alone.
	/// </summary>
	public virtual Player Target()
	{
		Player p1 = p1Stealth ? null : gamegod.player1;
		Player p2 = gamegod.multiplayer && !p2Stealth ? gamegod.player2 : null;
		if (p1 && p2)
			return shots % 2 == 0 ? p1 : p2;
		return p1 ? p1 : p2;
	}

	public virtual void MoveAway()
	{
		int me = ++run;
		if (laser)
			laser.Stop();
		StartCoroutine_Auto(FlyOff(me));
	}

	public virtual IEnumerator FlyOff(int me)
	{
		while (run == me && myTransform)
		{
			myTransform.position = myTransform.position + new Vector3(6f, 3f, 0) * Time.deltaTime;
			yield return null;
		}
	}
}
