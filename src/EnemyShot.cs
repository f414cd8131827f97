using UnityEngine;

/// <summary>
/// A section enemy's rocket, shot or bomb: it flies straight on until it hits or its time is up. A
/// player it hits loses a heart by the shot's layer (the enemies'); another enemy it hits dies of
/// it, a kill with fire or explosions.
/// </summary>
[System.Serializable]
public class EnemyShot : MonoBehaviour
{
	public float speed = 2f;
	public float life = 2f;
	float born;

	public virtual void Start()
	{
		born = Time.time;
	}

	public virtual void Update()
	{
		if (Time.time - born > life)
			Destroy(gameObject);
	}

	/// <summary>
	/// Players, enemies, planetoids and rocks stop it; other shots and the rest of the section let
	/// it through.
	/// </summary>
	public virtual void OnTriggerEnter(Collider c)
	{
		GameObject g = c.gameObject;
		SectionEnemy enemy = g.GetComponent<SectionEnemy>();
		Walker walker = g.GetComponent<Walker>();
		Slimey slime = g.GetComponent<Slimey>();
		GameGod gamegod = GameGod.instance;
		if (enemy)
		{
			enemy.Die(3);
		}
		else if (walker)
		{
			walker.Die();
			gamegod.ReportEvent(4, walker.minhoca ? 2 : 4, 3);
		}
		else if (slime)
		{
			slime.myGameObject.animation.Play("explode");
			gamegod.ReportEvent(4, 1, 3);
		}
		else if (g.layer != 18 && !g.GetComponent<Player>())
		{
			return;
		}
		Destroy(gameObject);
	}
}
