using UnityEngine;

/// <summary>
/// A planetoid of a section; its pull draws players and objects to it.
/// </summary>
[System.Serializable]
public class Planetoid : MonoBehaviour
{
}
