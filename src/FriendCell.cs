using UnityEngine;

/// <summary>
/// One row of the friends leaderboard, and the object the player taps.
/// </summary>
[System.Serializable]
public class FriendCell : MonoBehaviour
{
	public GameObject photo;
	public string myID;
	public bool invited;

	public virtual bool DefineFriendCell(string name, string score, string id, int mode)
	{
		return false;
	}
}
