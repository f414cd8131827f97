using System;
using UnityEngine;

[Serializable]
public class SectionEnd : MonoBehaviour
{
    private GameGod gamegod;

    public bool changeColor;

    public bool demoEnd;

    public virtual void Start()
    {
        this.demoEnd = false;
        this.gamegod = GameGod.instance;
        // A plain end sits in the coin section, which GameGod destroys when the next section comes.
        if (!this.changeColor) this.gamegod.myCoinSection = this.transform.parent.gameObject;
    }

    /// <summary>
    /// Fires for any collider entering. changeColor takes precedence over demoEnd, which Start
    /// always clears.
    /// </summary>
    public virtual void OnTriggerEnter()
    {
        if (this.changeColor)
        {
            this.gamegod.ChangePurple();
        }
        else if (this.demoEnd)
        {
            this.gamegod.DemoEnd();
        }
        else
        {
            // The coroutine runs on GameGod rather than on this component.
            this.gamegod.StartCoroutine_Auto(this.gamegod.ResetSection());
        }
    }
}
