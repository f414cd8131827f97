/// <summary>
/// Drives one shop entry whose purchase state is kept in PlayerPrefs under its reference key. Awake
/// and Refresh read that state and set the button's text, material and collider: green "on" with
/// the collider off once bought (and, for items with slots, chosen), red "off" when bought but not
/// chosen. Refresh also toggles the red exclamation that marks an affordable, unbought item. Buy
/// writes the purchase keys, and SetChoice rotates through slots to record this item as the current
/// choice.
/// </summary>
[System.Serializable]
public class ShopItem : UnityEngine.MonoBehaviour {
    public UnityEngine.MeshRenderer icon;

    public UnityEngine.Material iconMaterial;

    public UnityEngine.Material secondaryMaterial;

    public bool consumable;

    public bool packOfCoins;

    public bool inApp;

    public string inAppReference;

    public string[] slots;

    public UnityEngine.TextMesh title;

    public UnityEngine.SkinnedMeshRenderer buttonRenderer;

    public UnityEngine.TextMesh buttonText;

    public UnityEngine.Material greenMaterial;

    public UnityEngine.Material redMaterial;

    public UnityEngine.Material greyMaterial;

    private bool theresChoice = false;

    public UnityEngine.TextMesh price;

    public int slotCounter = 0;

    public bool bought;

    public bool requiresPromotion = false;

    public int requiredPromotion = 0;

    public UnityEngine.TextMesh description1;

    public UnityEngine.TextMesh description2;

    public bw levelToTitle;

    public string reference;

    public UnityEngine.Collider myCollider;

    private int heroLevel = 0;

    public string type;

    public bool locked;

    public UnityEngine.GameObject redExclamation;

    public bool free;

    public bool bigHeadForCostumes;

    public virtual void Awake() {
        requiresPromotion = false;
        myCollider = gameObject.collider;
        iconMaterial = icon.sharedMaterial;
        // GetInt returns 0 for a missing key, so an item with no saved key stays unbought.
        if (UnityEngine.PlayerPrefs.GetInt(reference) == 1) bought = true;
        if (bought) if (slots.Length == 0) {
            buttonText.text = "on";
            buttonRenderer.material = greenMaterial;
            myCollider.enabled = false;
        }
        else if (VerifyChoice()) {
            buttonText.text = "on";
            buttonRenderer.material = greenMaterial;
            myCollider.enabled = false;
        }
        else {
            buttonText.text = "off";
            buttonRenderer.material = redMaterial;
            myCollider.enabled = true;
        }
        else if (requiresPromotion) {
            heroLevel = UnityEngine.PlayerPrefs.GetInt("heroLevel");
            if (heroLevel < requiredPromotion) {
                description1.text = "this item is locked! to unlock it you must";
                description2.text = "first be promoted to \"" + levelToTitle.LevelToTitle(requiredPromotion) + "\"";
                buttonRenderer.material = greyMaterial;
                price.text = "locked";
                myCollider.enabled = false;
                locked = true;
            }
        }
        if (!bought) redExclamation.transform.parent = transform.parent;
        if (inApp && UnityEngine.PlayerPrefs.GetInt("storeOn") == 1) price.text = StoreManager.GetPriceStringForProduct(inAppReference);
    }
    public virtual bool VerifyChoice() {
        int slotIndex = 0;
        bool chosen = false;
        theresChoice = true;
        // True when any slot key holds this item's reference; it also sets theresChoice, which Buy
        // checks before calling SetChoice.
        for (; slotIndex < slots.Length; slotIndex++) if (reference == UnityEngine.PlayerPrefs.GetString(slots[slotIndex])) chosen = true;
        return chosen;
    }
    public virtual void Refresh(string s) {
        // An empty argument falls back to this item's own type, so the type test further down
        // passes.
        if (s == string.Empty) s = type;
        if (bought) if (slots.Length == 0) {
            buttonText.text = "on";
            buttonRenderer.material = greenMaterial;
            myCollider.enabled = false;
        }
        else if (VerifyChoice()) {
            buttonText.text = "on";
            buttonRenderer.material = greenMaterial;
            myCollider.enabled = false;
            // The _Flag key mirrors the on/off state shown on the button.
            UnityEngine.PlayerPrefs.SetInt(reference + "_Flag", 1);
        }
        else {
            buttonText.text = "off";
            buttonRenderer.material = redMaterial;
            myCollider.enabled = true;
            UnityEngine.PlayerPrefs.SetInt(reference + "_Flag", 0);
        }
        if (price.text == "free" || type != s) return;
        if (inApp) return;
        // Shown only for unbought, unlocked items whose price parses to at most MyMoney; e.g.
        // price 150 with 200 coins shows it, with 100 coins hides it.
        if (!bought && !locked && UnityScript.Lang.UnityBuiltins.parseInt(price.text) <= UnityEngine.PlayerPrefs.GetInt("MyMoney")) redExclamation.active = true; else redExclamation.active = false;
    }
    public virtual void Buy() {
        // The nested ifs give three paths: consumable coin packs pass reference, parsed as a
        // number, to MakeItRain; other consumables only set their keys; non-consumables also
        // switch the button on and mark the item bought.
        if (consumable) if (packOfCoins) ShopMenu.instance.MakeItRain(UnityScript.Lang.UnityBuiltins.parseInt(reference)); else {
            UnityEngine.PlayerPrefs.SetInt(reference, 1);
            UnityEngine.PlayerPrefs.SetInt("JUST" + reference, 1);
        }
        else {
            UnityEngine.PlayerPrefs.SetInt(reference, 1);
            UnityEngine.PlayerPrefs.SetInt("JUST" + reference, 1);
            buttonText.text = "on";
            bought = true;
            buttonRenderer.material = greenMaterial;
            myCollider.enabled = false;
            if (theresChoice) SetChoice();
        }
    }
    public virtual void SetChoice() {
        slotCounter = UnityEngine.PlayerPrefs.GetInt("lastSlot");
        // lastSlot wraps to 0 past the end, giving round-robin: with two slots and lastSlot 1,
        // slot 1 receives this reference and 2 is stored, so the next call writes slot 0.
        if (slotCounter >= slots.Length) slotCounter = 0;
        UnityEngine.PlayerPrefs.SetString(slots[slotCounter], reference);
        if (slotCounter < slots.Length) slotCounter++;
        UnityEngine.PlayerPrefs.SetInt("lastSlot", slotCounter);
        // This matches the flag Refresh writes when the item shows as on.
        UnityEngine.PlayerPrefs.SetInt(reference + "_Flag", 1);
    }
}
