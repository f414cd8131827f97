using UnityEngine;
[System.Serializable]
public class SmallSection : MonoBehaviour
{
    public virtual void Start()
    {
        // Needs GameGod.instance already set before this Start runs. Asks the controller to place
        // the smaller section.
        GameGod.instance.SmallerSectionPosition();
    }

    public virtual void Update()
    {
    }
}
