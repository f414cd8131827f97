using UnityEngine;

/// <summary>
/// An enemy that waits in a section and fires at a player in reach: the rock octopus (kind 3)
/// rockets, the sharkshooter (5) shots, the bombship (8) bombs. The kind is the number missions
/// count its kills by. Players run around a bombship as around a planetoid.
/// </summary>
[System.Serializable]
public class SectionEnemy : EnemyUFO
{
	public int kind = 3;
	public float reach = 2.5f;
	// The rocket, shot or bomb it fires copies of.
	public EnemyShot shot;
	Transform myTransform;
	GameGod gamegod;
	float lastShot;
	bool dead;
	// When each player landed on this bombship; -1 while off it.
	float[] since = { -1f, -1f };

	public virtual void Start()
	{
		gamegod = GameGod.instance;
		myTransform = transform;
		lastShot = Time.time;
	}

	public virtual void Update()
	{
		if (Time.time - lastShot < fireEvery)
			return;
		Player target = Target();
		if (!target)
			return;
		lastShot = Time.time;
		Vector3 aim = target.myTransform.position - myTransform.position;
		aim.z = 0;
		GameObject g = (GameObject)Instantiate(shot.gameObject);
		g.transform.position = new Vector3(myTransform.position.x, myTransform.position.y, target.myTransform.position.z);
		g.active = true;
		g.rigidbody.velocity = aim.normalized * shot.speed;
		Physics.IgnoreCollision(g.collider, collider);
		// A shot passing the word's letter must not collect it for the player.
		Physics.IgnoreCollision(g.collider, gamegod.letter.collider);
	}

	/// <summary>
	/// A player in reach on foot; a stealthy one is left alone.
	/// </summary>
	public override Player Target()
	{
		if (!p1Stealth && InReach(gamegod.player1))
			return gamegod.player1;
		if (gamegod.multiplayer && !p2Stealth && InReach(gamegod.player2))
			return gamegod.player2;
		return null;
	}

	public virtual bool InReach(Player p)
	{
		Vector3 d = p.myTransform.position - myTransform.position;
		d.z = 0;
		return p.heartsN > 0 && !p.spaceshipMode && d.magnitude < reach;
	}

	/// <summary>
	/// The octopus and the sharkshooter die as walkers do: of an asteroid ("a") or rock ("b")
	/// thrown at them, or a player's weapon or mine. A player's touch on a bombship is a landing.
	/// </summary>
	public virtual void OnCollisionEnter(Collision c)
	{
		GameObject g = c.gameObject;
		if (kind == 8)
		{
			Player p = g.GetComponent<Player>();
			if (p && !p.spaceshipMode)
			{
				since[p.playerNumber - 1] = Time.time;
				gamegod.ReportEvent(888, 2);
			}
		}
		else if (g.layer == 18 && (g.name == "a" || g.name == "b"))
		{
			if (Vector3.Dot(c.contacts[0].normal, c.relativeVelocity) > 0.3f)
				Die(g.name == "a" ? 1 : 2);
		}
		else if (g.layer == 26 || g.layer == 22)
		{
			Die(0);
		}
	}

	public virtual void OnCollisionExit(Collision c)
	{
		Player p = c.gameObject.GetComponent<Player>();
		if (p)
			Leave(p.playerNumber - 1);
	}

	/// <summary>
	/// The time run around this bombship, in whole seconds.
	/// </summary>
	public virtual void Leave(int i)
	{
		if (since[i] < 0)
			return;
		gamegod.ReportEvent(15, (int)(Time.time - since[i]));
		since[i] = -1f;
	}

	/// <summary>
	/// How: 0 a weapon, 1 an asteroid, 2 a rock, 3 fire or explosions. Bursts like a walker.
	/// </summary>
	public virtual void Die(int how)
	{
		if (dead)
			return;
		dead = true;
		Leave(0);
		Leave(1);
		Vector3 p = myTransform.position;
		Transform particles = gamegod.liquidParticles.transform;
		particles.position = new Vector3(p.x, p.y, particles.position.z);
		gamegod.liquidParticles.Simulate(0.005f, true);
		gamegod.liquidParticles.Play(true);
		gamegod.powT.position = new Vector3(p.x, p.y, gamegod.powT.position.z);
		gamegod.powT.gameObject.animation.Play();
		gamegod.AdditionalKill();
		gamegod.ReportEvent(4, kind, how);
		Destroy(gameObject);
	}
}
