using UnityEngine;

/// <summary>
/// A planetoid of a section; its pull draws players and objects to it.
/// </summary>
[System.Serializable]
public class Planetoid : MonoBehaviour
{
	public float gravity = 6f;
	GameGod gamegod;
	int materialID = -1;

	/// <summary>
	/// A surface of one of GameGod's rotation materials scrolls while the planetoid is seen.
	/// </summary>
	public virtual void Start()
	{
		gamegod = GameGod.instance;
		if (renderer && System.Array.IndexOf(gamegod.rotationMaterials, renderer.sharedMaterial) >= 0)
			materialID = gamegod.IdentifyMaterial(renderer.sharedMaterial, 1);
		if (materialID >= 0 && renderer.isVisible)
			gamegod.ReportMaterial(materialID, true);
	}

	public virtual void OnBecameVisible()
	{
		if (materialID >= 0)
			gamegod.ReportMaterial(materialID, true);
	}

	public virtual void OnBecameInvisible()
	{
		if (materialID >= 0)
			gamegod.ReportMaterial(materialID, false);
	}

	/// <summary>
	/// Toward the centre, strength size over distance squared.
	/// </summary>
	public virtual Vector3 Pull(Vector3 pos)
	{
		Vector3 d = transform.position - pos;
		d.z = 0;
		float sqr = Mathf.Max(d.sqrMagnitude, 0.01f);
		return d.normalized * (gravity * transform.lossyScale.x * 0.5f / sqr);
	}
}
