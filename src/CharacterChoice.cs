using UnityEngine;

/// <summary>
/// The character model; it wears the saved costume and head size.
/// </summary>
[System.Serializable]
public class CharacterChoice : MonoBehaviour
{
	[System.NonSerialized]
	public static CharacterChoice instance;
	public Transform head;
	private Vector3 headScale;

	public virtual void Awake()
	{
		instance = this;
		headScale = head.localScale;
	}

	public virtual void Start()
	{
		SetCostume();
	}

	// The store saves the costume material's name; its texture goes by the same name.
	public virtual void SetCostume()
	{
		string costume = PlayerPrefs.GetString("costume");
		if (costume != string.Empty)
		{
			renderer.material.mainTexture = (Texture2D)Resources.Load(costume, typeof(Texture2D));
		}
		head.localScale = PlayerPrefs.GetInt("bigHead") == 1 ? headScale * 1.5f : headScale;
	}
}
