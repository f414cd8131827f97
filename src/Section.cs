using UnityEngine;

/// <summary>
/// One section of planetoids: registers with GameGod, asks for its chicks and gives the pull of
/// its planetoids at a point.
/// </summary>
[System.Serializable]
public class Section : MonoBehaviour
{
	public Planetoid[] myPlanetoids;
	public float[] myXs;
	public float rightMost;
	public float leftMost;
	public PlanetChick planetChick;
	public EnemyUFO[] bazookas = new EnemyUFO[0];
	public EnemyUFO[] pirates = new EnemyUFO[0];
	public EnemyUFO[] bombships = new EnemyUFO[0];
	public Transform[] chickSpots;
	public Transform letterSpot;
	bool dead;

	public virtual void Start()
	{
		// A section replaced before its first frame (tutorial, saved run) never registers.
		if (dead)
			return;
		GameGod gamegod = GameGod.instance;
		myXs = new float[myPlanetoids.Length];
		leftMost = float.MaxValue;
		rightMost = float.MinValue;
		for (int i = 0; i < myPlanetoids.Length; i++)
		{
			myXs[i] = myPlanetoids[i].transform.position.x;
			leftMost = Mathf.Min(leftMost, myXs[i]);
			rightMost = Mathf.Max(rightMost, myXs[i]);
		}
		gamegod.NewSection(this);
		for (int i = 0; i < chickSpots.Length; i++)
			gamegod.RequireChick(chickSpots[i].position);
		if (gamegod.hasWord)
			gamegod.PlaceLetter(letterSpot.position);
	}

	public virtual void Die()
	{
		dead = true;
		Destroy(gameObject);
	}

	public virtual Vector3 Pull(Vector3 pos)
	{
		Vector3 force = Vector3.zero;
		for (int i = 0; i < myPlanetoids.Length; i++)
			if (myPlanetoids[i])
				force += myPlanetoids[i].Pull(pos);
		return force;
	}

	public virtual Vector3 FirstPhysicsHere(Vector3 pos, Vector3 wh, Transform t)
	{
		return Pull(pos);
	}

	public virtual Vector3 PhysicsHere(Vector3 pos, bool t)
	{
		return Pull(pos);
	}

	public virtual Vector3 PhysicsHereObj(Vector3 pos)
	{
		return Pull(pos);
	}

	public virtual Vector3 PhysicsHereEnemy(Vector3 pos)
	{
		return Pull(pos);
	}
}
