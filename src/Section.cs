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

	public virtual void Die()
	{
	}

	public virtual Vector3 FirstPhysicsHere(Vector3 pos, Vector3 wh, Transform t)
	{
		return Vector3.zero;
	}

	public virtual Vector3 PhysicsHere(Vector3 pos, bool t)
	{
		return Vector3.zero;
	}

	public virtual Vector3 PhysicsHereObj(Vector3 pos)
	{
		return Vector3.zero;
	}

	public virtual Vector3 PhysicsHereEnemy(Vector3 pos)
	{
		return Vector3.zero;
	}
}
