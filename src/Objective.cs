using UnityEngine;

/// <summary>
/// One row of the pause menu's mission list.
/// </summary>
[System.Serializable]
public class Objective : MonoBehaviour
{
	public virtual void CurrentRefresh(int numberOf, int complete)
	{
	}
}
