/// <summary>
/// Runs a fixed pool of ShadowCaster slots that follow targets and are redrawn from the sun's
/// position. Awake publishes the static instance and either kick-starts or kills the slots. Start
/// builds shadowSlotsBool, where true marks a free slot, hides the slots and starts the
/// UpdateMeshes coroutine. Callers take a slot index from RequestShadow and return it through
/// FreeShadow or FreeShadowDestroy, while Nuke and NukeFinal hide slots in bulk. The run flag gates
/// the public entry points and ends the coroutine.
/// </summary>
[System.Serializable]
public class ShadowGod : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform sun;

    public ShadowCaster[] shadowSlots;

    private bool[] shadowSlotsBool;

    private int numberOfShadows = 0;

    private int thisInt = 0;

    private int updateInt = 0;

    private int updateInt2 = 0;

    private bool thisBool = false;

    [System.NonSerialized]
    public static ShadowGod instance;

    private bool run = false;

    private UnityEngine.Vector3 thisPos;

    public bool fasterMode;

    public bool perfectMode;

    private int qualitySetting;

    public virtual void Awake() 
    {
        instance = this;
        numberOfShadows = shadowSlots.Length;
        qualitySetting = UnityEngine.QualitySettings.GetQualityLevel();
        qualitySetting = 1;
        run = false;
        if (qualitySetting > 0) {
            run = true;
            thisInt = 0;
            for (; thisInt < numberOfShadows; thisInt++) shadowSlots[thisInt].KickStart();
        }
        else {
            run = false;
            thisInt = 0;
            for (; thisInt < numberOfShadows; thisInt++) shadowSlots[thisInt].Die();
        }
    }
    public virtual void Start() {
        if (!run) return;
        // In fasterMode only the first 9 slots are managed, and the later loops and the free-slot
        // search stop at numberOfShadows.
        if (!fasterMode) numberOfShadows = shadowSlots.Length; else numberOfShadows = 9;
        shadowSlotsBool = new bool[shadowSlots.Length];
        thisInt = 0;
        // The increment clause calls Hide after each slot is marked free, so the managed slots
        // begin free and hidden.
        for (; thisInt < numberOfShadows; shadowSlots[thisInt].Hide(), thisInt++) shadowSlotsBool[thisInt] = true;
        StartCoroutine_Auto(UpdateMeshes());
    }
    public virtual void Nuke() {
        if (!run) return;
        thisInt = 0;
        // A slot is marked free only when its Hide call returns false.
        for (; thisInt < numberOfShadows; thisInt++) if (!shadowSlots[thisInt].Hide()) shadowSlotsBool[thisInt] = true;
    }
    public virtual void NukeFinal() {
        if (qualitySetting == 0) return;
        thisInt = 0;
        run = false;
        for (; thisInt < numberOfShadows; thisInt++) if (!shadowSlots[thisInt].Hide()) shadowSlotsBool[thisInt] = true;
    }
    public virtual System.Collections.IEnumerator UpdateMeshes() {
        while (run) {
            updateInt = 0;
            thisPos = sun.position;
            // The sun position is read once per frame and passed only to occupied slots, whose
            // flag is false.
            for (; updateInt < numberOfShadows; updateInt++) if (!shadowSlotsBool[updateInt]) shadowSlots[updateInt].UpdateMesh(thisPos);
            yield return null;
        }
    }
    /// <summary>
    /// First-fit search from index 0, e.g. with slots 0 and 1 taken it returns 2; 200 means no slot
    /// was free.
    /// </summary>
    public virtual int RequestShadow(UnityEngine.Transform target, UnityEngine.Vector2 scale, bool precise, bool stable) {
        if (!run) return 0;
        thisInt = 0;
        thisBool = false;
        while (thisInt < numberOfShadows) {
            thisBool = shadowSlotsBool[thisInt];
            if (thisBool) {
                shadowSlotsBool[thisInt] = false;
                shadowSlots[thisInt].SetTransformToFollow(target, scale, precise, stable);
                return thisInt;
            }
            thisInt++;
        }
        return 200;
    }
    public virtual void FreeShadow(int shadow) {
        if (!run) return;
        if (shadow != 200) {
            shadowSlotsBool[shadow] = true;
            shadowSlots[shadow].Hide();
        }
    }
    /// <summary>
    /// Unlike FreeShadow, this releases the slot without calling Hide on it.
    /// </summary>
    public virtual void FreeShadowDestroy(int shadow) {
        if (!run) return;
        if (shadow != 200) shadowSlotsBool[shadow] = true;
    }
}
