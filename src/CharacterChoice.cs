using UnityEngine;

/// <summary>
/// The character model; it wears the saved costume and head size.
/// </summary>
[System.Serializable]
public class CharacterChoice : MonoBehaviour
{
	[System.NonSerialized]
	public static CharacterChoice instance;

	public virtual void SetCostume()
	{
	}
}
