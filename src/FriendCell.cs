using UnityEngine;

/// <summary>
/// One row of the friends leaderboard, and the object the player taps: Friends dispatches on this
/// object's name, so the row is named after the action of its mode.
/// </summary>
[System.Serializable]
public class FriendCell : MonoBehaviour
{
	public GameObject photo;
	public string myID;
	public bool invited;
	public TextMesh nameText;
	public TextMesh scoreText;

	/// <summary>
	/// Modes: 1 brag off, 2 share, 3 brag, 4 remind, 90 invite, 99 an empty row. Returns whether
	/// the row's photo should be fetched: not for an empty row nor an invite row already invited.
	/// </summary>
	public virtual bool DefineFriendCell(string name, string score, string id, int mode)
	{
		myID = id;
		bool empty = mode == 99;
		// No case of Friends matches "BragOff", "Invited" or "Empty", so those rows only animate.
		switch (mode)
		{
			case 1: gameObject.name = "BragOff"; break;
			case 2: gameObject.name = "Share"; break;
			case 3: gameObject.name = "Brag"; break;
			case 4: gameObject.name = "Remind"; break;
			case 90: gameObject.name = invited ? "Invited" : "Invite"; break;
			default: gameObject.name = "Empty"; break;
		}
		if (nameText) nameText.text = empty ? string.Empty : name;
		if (scoreText) scoreText.text = empty ? string.Empty : score;
		if (photo) photo.active = !empty;
		return !empty && !(mode == 90 && invited);
	}
}
