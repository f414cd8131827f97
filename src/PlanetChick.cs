using UnityEngine;

/// <summary>
/// The chicks' ship of a section, waiting for the chicks still to be saved.
/// </summary>
[System.Serializable]
public class PlanetChick : MonoBehaviour
{
	public TextMesh waitingText;

	public virtual void Initiate(int chicks)
	{
		gameObject.SetActiveRecursively(true);
		waitingText.text = chicks.ToString();
	}

	public virtual Vector3 WhereYouAt()
	{
		return transform.position;
	}

	public virtual void Implode()
	{
		gameObject.SetActiveRecursively(false);
	}
}
