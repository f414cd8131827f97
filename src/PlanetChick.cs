using UnityEngine;

/// <summary>
/// The chicks' ship of a section, waiting for the chicks still to be saved.
/// </summary>
[System.Serializable]
public class PlanetChick : MonoBehaviour
{
	public virtual void Initiate(int chicks)
	{
	}

	public virtual Vector3 WhereYouAt()
	{
		return transform.position;
	}

	public virtual void Implode()
	{
	}
}
