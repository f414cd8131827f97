using UnityEngine;
[System.Serializable]
public class SmallSection : MonoBehaviour
{
    public virtual void Start()
    {
        // Needs GameGod.instance already set before this Start runs.
        GameGod gameGodScript = GameGod.instance;
        // Asks the controller to place the smaller section.
        gameGodScript.SmallerSectionPosition();
    }

    public virtual void Update()
    {
    }
}
