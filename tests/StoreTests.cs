/*
 * Drives the store scene through a Host that runs text commands, then checks TextMesh text, which
 * named objects exist, and saved PlayerPrefs. Each test calls Open first, which builds a fresh
 * Host on the prefs file and seeds money and saved keys before loading scene 3. Tap clicks and
 * then waits 70 frames so the store's delayed reaction has happened before any assertion. Objects
 * are looked up by name with GameObject.Find, so Shown is false once an object is destroyed or
 * inactive.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// Set by Open; every helper below runs commands on it, so Open must come first in each test.
    /// </summary>
    Host host;

    void Run(params string[] lines)
    {
        foreach (var line in lines) host.Execute(line);
    }

    // Opens the store (scene 3) with this money and saved "KEY VALUE"s; the store acts a second
    // after a tap.
    void Open(int money, params string[] saved)
    {
        host = new Host(new[] { "--prefs", PrefsFile });
        Engine.Quiet = true;
        Run("set MyMoney " + money);
        foreach (var pair in saved) Run("set " + pair);
        // The five frames give the loaded scene time to run before the first tap or lookup.
        Run("load 3", "frames 5");
    }

    /// <summary>
    /// The 70 frames are the margin the tests rely on for the store's delay after a tap.
    /// </summary>
    void Tap(string name) => Run("click " + name, "frames 70");
    /// <summary>
    /// Throws if the object is absent, so check Shown first when it may be missing.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
    static bool Shown(string name) => GameObject.Find(name) != null;

    [Fact]
    public void MoneyAndBadgesOfAffordableItemsShow()
    {
        Open(1200);
        Assert.Equal("1200", Text("Money"));
        // At 1200, help kits and costumes have an affordable item, while upgrades, ships and coins
        // show no badge.
        Assert.True(Shown("HelpKitsBadge") && Shown("CostumesBadge"));
        Assert.False(Shown("UpgradesBadge") || Shown("ShipsBadge") || Shown("CoinsBadge"));
        // A balance of ten million is shown as "too much" rather than as digits.
        Run("set MyMoney 10000000", "load 3", "frames 2");
        Assert.Equal("too much", Text("Money"));
    }

    [Fact]
    public void CategoryOpensRefreshedAndItsListSpringsBackAfterADrag()
    {
        Open(600, "magnet 1");
        Tap("HelpKits");
        Assert.False(Shown("Categories"));
        Assert.Equal("off", Text("magnetButtonText"));
        Assert.False(Shown("minesBadge"));
        var list = GameObject.Find("HelpKitsGroupList").transform;
        // Pressing an item and releasing elsewhere is a drag. It pulls the list below -5.3 and
        // must not open the buy popup.
        Run("press mines", "release 480 100");
        Assert.True(list.position.y < -5.3f);
        Run("frames 120");
        // After 120 frames the list has settled back to within 0.11 of -5.
        Assert.InRange(list.position.y, -5.11f, -4.89f);
        Assert.False(Shown("BuyPopup"));
    }

    [Fact]
    public void YesBuysTheItemIntoTheNextSlotAndNoCloses()
    {
        Open(1000, "magnet 1", "currentMission_Obj3 9");
        Tap("HelpKits");
        Tap("mines");
        Assert.Equal("mines", Text("BuyName"));
        Assert.Equal("800", Text("BuyPrice"));
        Assert.Equal("minesIcon", GameObject.Find("BuyIcon").renderer.sharedMaterial.name);
        Tap("No");
        Assert.False(Shown("BuyPopup") || Shown("Yes"));
        Tap("mines");
        Tap("Yes");
        Assert.False(Shown("BuyPopup"));
        Assert.Equal(1, PlayerPrefs.GetInt("mines"));
        Assert.Equal(1, PlayerPrefs.GetInt("JUSTmines"));
        // 1000 minus the 800 price leaves 200, both saved and on screen.
        Assert.Equal(200, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal("200", Text("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj3_numberOf"));
        // The first help kit bought goes into helpKitSlot1 and is switched on.
        Assert.Equal("mines", PlayerPrefs.GetString("helpKitSlot1"));
        Assert.Equal(1, PlayerPrefs.GetInt("mines_Flag"));
        Assert.Equal("on", Text("minesButtonText"));
        Tap("Back");
        Tap("Back");
        Assert.Equal(1000, PlayerPrefs.GetInt("lowestPrice"));
    }

    [Fact]
    public void TooDearOpensNoMoneyWhoseCoinsLeadToThePacks()
    {
        Open(100);
        Tap("Costumes");
        // With only 100, the no-money popup and its character preview open instead of a purchase.
        Tap("luchador");
        Assert.Equal("luchador", Text("NoMoneyName"));
        Assert.True(Shown("PopupChar"));
        Tap("Coins");
        Assert.False(Shown("NoMoneyPopup") || Shown("PopupChar") || Shown("CostumesGroup"));
        Assert.True(Shown("coins1000"));
        // A pack tapped after a costume's popup is no costume to preview.
        Tap("coins1000");
        Assert.Empty(Engine.Errors);
        // Opening the coin packs asks billing to load products.
        Assert.Contains("[store] load products", Engine.History);
    }

    [Fact]
    public void CoinPackGoesToTheBillingWhichPaysNothing()
    {
        // storeAvailable 1 lets the pack tap reach billing.
        Open(300, "storeAvailable 1");
        Tap("Coins");
        Tap("coins5000");
        Tap("Restore");
        Assert.Contains("[store] buy coins5000", Engine.History);
        // Buy and restore requests leave the money unchanged because billing delivers nothing
        // here.
        Assert.Equal(300, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal("300", Text("Money"));
    }

    [Fact]
    public void OwnedCostumeIsWorn()
    {
        // Two owned costumes are seeded, with robot worn.
        Open(0, "robot 1", "santa 1", "costumeSlot robot", "costume robot");
        var character = GameObject.Find("Character");
        var head = GameObject.Find("Head").transform;
        Assert.Equal("robot", character.renderer.sharedMaterial.mainTexture.name);
        float normal = head.localScale.y;
        Tap("Costumes");
        Tap("santa");
        Assert.Equal("santa", PlayerPrefs.GetString("costume"));
        Assert.Equal(1, PlayerPrefs.GetInt("bigHead"));
        Assert.Equal("santa", PlayerPrefs.GetString("costumeSlot"));
        Assert.Equal("off", Text("robotButtonText"));
        Assert.Equal("santa", character.renderer.sharedMaterial.mainTexture.name);
        // Santa scales the head by 1.5 on y, compared to three decimal places.
        Assert.Equal(normal * 1.5f, head.localScale.y, 3);
    }

    [Fact]
    public void BackLeavesToTheMenuOrEscapeBackToTheGame()
    {
        Open(0);
        Tap("Back");
        Assert.Contains("[scene] load 5", Engine.History);
        Assert.Equal(1, PlayerPrefs.GetInt("NextMenu"));
        PlayerPrefs.SetInt("cameFromGame", 1);
        // With cameFromGame set, Escape loads scene 4 instead of 5, sets NextMenu to 2 and clears
        // the flag.
        Run("load 3", "frames 2", "key Escape", "frames 70");
        Assert.Contains("[scene] load 4", Engine.History);
        Assert.Equal(2, PlayerPrefs.GetInt("NextMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("cameFromGame"));
    }
}
