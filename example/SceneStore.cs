/*
 * Builds store scene 3 by code: two cameras, a ShopMenu component wired to the category buttons
 * and their badges, one group per category whose list holds the ShopItems, two popups, a popup
 * preview and the costumed character. The Item, Group, Costume and Popup local functions create
 * each piece and fill the ShopMenu fields as they go. Each Item call needs its group to come from
 * Group first, because the item finds its list as that group's first child. The item groups, the
 * popups and the preview are hidden only at the end, after every piece has been built.
 */
using UnityEngine;

// Scene 3: the store, with its categories, item lists, popups and the character wearing the costume.
public static partial class Scenes
{
    // The lists hang at y = -5 (where the store puts them on opening); their items sit between
    // these points, so an opened list is at rest.
    const float ListY = -5f, Highest = 1.4f, Lowest = -1.4f;

    /// <summary>
    /// Called from Register, so the store is loaded by index 3.
    /// </summary>
    static partial void RegisterStore() => Engine.RegisterScene(3, Store);

    static void Store()
    {
        Cam("Main Camera", 0, 0, 2.5f, main: true);
        // The GUI camera sits at x = Gui, and depth 1 draws it after the main camera, so the
        // store's pieces overlay the world view.
        var gui = Cam("GUI Camera", Gui, 0, 2.5f, depth: 1, z: -5);
        var menuObject = Obj("ShopMenu");
        var store = Add<ShopMenu>(menuObject);
        store.guiCamera = gui;
        // Only the 7.5 by 5 background's material is kept, as bgPattern.
        store.bgPattern = Art(Obj("Background", null, Gui, 0, 2, 7.5f, 5)).sharedMaterial;
        store.defaultCostume = Mat("defaultCostume");
        store.myMoneyDisplay = Text("Money", null, Gui + 2.8f, 2.2f);
        store.highestPoint = Obj("HighestPoint", null, Gui, Highest).transform;
        store.lowestPoint = Obj("LowestPoint", null, Gui, Lowest).transform;
        // The Back button is not stored on the ShopMenu.
        Button("Back", null, Gui - 3.1f, 2.1f, 0.9f, 0.4f);

        var cats = Obj("Categories", null, Gui, 0);
        store.categoriesGroup = cats;
        string[] names = { "HelpKits", "Upgrades", "Coins", "Costumes", "Ships" };
        var badges = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Category buttons step down by 0.7 from y 1.4: 1.4, 0.7, 0, -0.7, -1.4; each badge
            // sits 0.2 above and 0.9 right of its button.
            Button(names[i], cats.transform, Gui, 1.4f - i * 0.7f, 1.6f, 0.5f);
            badges[i] = Obj(names[i] + "Badge", cats.transform, Gui + 0.9f, 1.6f - i * 0.7f, -0.1f, 0.2f, 0.2f);
            Art(badges[i]);
        }
        // The badge indices follow the order of names, so reordering that array rewires these five
        // fields.
        store.redExclamationHelpKits = badges[0];
        store.redExclamationUpgrades = badges[1];
        store.redExclamationCoins = badges[2];
        store.redExclamationCostumes = badges[3];
        store.redExclamationShips = badges[4];

        // One instance is shared by every item as levelToTitle.
        var xp = Add<bw>(Obj("XPTools"));
        // These three materials are shared by every item, and each button starts red.
        var green = Mat("green");
        var red = Mat("red");
        var grey = Mat("grey");
        ShopItem Item(GameObject group, string type, string reference, float down, string price, params string[] slots)
        {
            // down is the item's offset below the top: down 0 gives y = 1.4 + 0.1 - 0 = 1.5, and
            // down 3 gives -1.5.
            float y = Highest + 0.1f - down;
            // GetChild(0) is the list that Group made as the group's only child, so Group must run
            // first. Obj sets world positions after parenting, so the list's y of -5 does not
            // shift the items.
            var g = Button(reference, group.transform.GetChild(0), Gui, y, 3f, 0.8f);
            var item = Add<ShopItem>(g);
            item.type = type;
            item.reference = reference;
            item.slots = slots;
            item.icon = Art(Obj(reference + "Icon", g.transform, Gui - 1.2f, y, -0.1f, 0.5f, 0.5f));
            // Title and price sit 0.15 above and below the item's centre; the price string is
            // shown as given.
            item.title = Text(reference + "Title", g.transform, Gui - 0.4f, y + 0.15f, reference, -0.1f);
            item.price = Text(reference + "Price", g.transform, Gui - 0.4f, y - 0.15f, price, -0.1f);
            var button = Obj(reference + "Button", g.transform, Gui + 1.1f, y, -0.1f, 0.6f, 0.4f);
            // The buy button draws with a SkinnedMeshRenderer, unlike the other pieces, which use
            // MeshRenderers.
            item.buttonRenderer = Add<SkinnedMeshRenderer>(button);
            item.buttonRenderer.sharedMaterial = red;
            item.buttonText = Text(reference + "ButtonText", button.transform, Gui + 1.1f, y, "buy", -0.2f);
            item.greenMaterial = green;
            item.redMaterial = red;
            item.greyMaterial = grey;
            // The item's badge sits at its upper right, in front at z -0.2.
            item.redExclamation = Obj(reference + "Badge", g.transform, Gui + 1.5f, y + 0.3f, -0.2f, 0.2f, 0.2f);
            Art(item.redExclamation);
            item.levelToTitle = xp;
            return item;
        }
        // Each group holds its list, which holds the items; groups start inactive.
        GameObject Group(string name, out Transform list)
        {
            var group = Obj(name, null, Gui, 0);
            list = Obj(name + "List", group.transform, Gui, ListY).transform;
            return group;
        }

        // All four help kits share this one slots array.
        string[] kitSlots = { "helpKitSlot1", "helpKitSlot2", "helpKitSlot3" };
        store.helpKitsGroup = Group("HelpKitsGroup", out store.helpKits);
        // With a spacing of 1, the four help kits run from y 1.5 down to -1.5. The three upgrades
        // below use a spacing of 1.5 to span the same range.
        store.firstHelpKit = Item(store.helpKitsGroup, "helpkit", "magnet", 0, "500", kitSlots).transform;
        Item(store.helpKitsGroup, "helpkit", "mines", 1, "800", kitSlots);
        Item(store.helpKitsGroup, "helpkit", "chickhammer", 2, "1200", kitSlots);
        store.lastHelpKit = Item(store.helpKitsGroup, "helpkit", "cologne", 3, "2000", kitSlots).transform;

        string[] upgradeSlots = { "upgradeSlot1", "upgradeSlot2" };
        store.upgradesGroup = Group("UpgradesGroup", out store.upgrades);
        store.firstUpgrade = Item(store.upgradesGroup, "upgrade", "3hearts", 0, "1500", upgradeSlots).transform;
        Item(store.upgradesGroup, "upgrade", "bloodMoney", 1.5f, "3000", upgradeSlots);
        store.lastUpgrade = Item(store.upgradesGroup, "upgrade", "airdropParadise", 3, "6000", upgradeSlots).transform;

        store.costumesGroup = Group("CostumesGroup", out store.costumes);
        ShopItem Costume(string reference, float down, string price, bool bigHead)
        {
            // Passing a lone string to the params parameter gives every costume the single slot
            // "costumeSlot".
            var item = Item(store.costumesGroup, "costume", reference, down, price, "costumeSlot");
            item.secondaryMaterial = Mat(reference);
            item.bigHeadForCostumes = bigHead;
            return item;
        }
        store.firstCostume = Costume("robot", 0, "1000", false).transform;
        // Santa is the only costume with bigHeadForCostumes set.
        Costume("santa", 1.5f, "2500", true);
        store.lastCostume = Costume("luchador", 3, "5000", false).transform;

        store.shipsGroup = Group("ShipsGroup", out store.ships);
        // With no slots passed, each ship's slots is an empty array.
        store.firstShip = Item(store.shipsGroup, "ship", "spaceShip2", 0, "4000").transform;
        store.lastShip = Item(store.shipsGroup, "ship", "spaceShip3", 3, "8000").transform;

        // Coin packs are in-app items; the reference is the number of coins a pack gives.
        store.coinsGroup = Group("CoinsGroup", out store.coins);
        // Packs and prices pair by index: 1000 coins at 0.99, 5000 at 2.99 and 20000 at 7.99.
        string[] packs = { "1000", "5000", "20000" }, prices = { "0.99", "2.99", "7.99" };
        store.inApps = new ShopItem[packs.Length];
        for (int i = 0; i < packs.Length; i++)
        {
            // down = i * 1.5 puts the packs at y 1.5, 0 and -1.5.
            var pack = store.inApps[i] = Item(store.coinsGroup, "coin", packs[i], i * 1.5f, prices[i]);
            // Button named the root after the bare number, so it is renamed here. Its children
            // keep names such as "1000Icon".
            pack.gameObject.name = "coins" + packs[i];
            pack.inAppReference = "coins" + packs[i];
            // The chained assignment sets all three flags to true.
            pack.inApp = pack.consumable = pack.packOfCoins = true;
        }
        store.firstCoin = store.inApps[0].transform;
        store.lastCoin = store.inApps[packs.Length - 1].transform;
        // The Restore button is parented to the coins group, so it hides and shows with that
        // group.
        Button("Restore", store.coinsGroup.transform, Gui + 3f, -2.1f, 0.9f, 0.4f);

        // The popups' buttons are their direct children: the store closes a popup as the button's parent.
        GameObject Popup(string name, string yes, out TextMesh title, out TextMesh price, out MeshRenderer icon)
        {
            // At z = -1 the popup sits between the GUI camera at z = -5 and the lists at z = 0.
            var popup = Obj(name + "Popup", null, Gui, 0, -1);
            // Title and price start as empty text.
            title = Text(name + "Name", popup.transform, Gui, 0.8f, "", -1);
            price = Text(name + "Price", popup.transform, Gui, 0.4f, "", -1);
            icon = Art(Obj(name + "Icon", popup.transform, Gui, 0, -1, 0.5f, 0.5f));
            // The confirm button goes on the left and No on the right. Both popups therefore
            // contain a button named "No".
            Button(yes, popup.transform, Gui - 0.8f, -1f, 1f, 0.5f, -1);
            Button("No", popup.transform, Gui + 0.8f, -1f, 1f, 0.5f, -1);
            return popup;
        }
        store.buyGroup = Popup("Buy", "Yes", out store.buyName, out store.buyPrice, out store.buyIcon);
        // The no-money popup's confirm button is named "Coins".
        store.noMoneyGroup = Popup("NoMoney", "Coins", out store.noMoneyName, out store.noMoneyPrice, out store.noMoneyIcon);

        // The preview in the popups wears the shared costume material; the character beside the
        // lists wears the saved costume.
        store.popupChar = Obj("PopupChar", null, Gui - 2.6f, 0, -1, 0.6f, 1.2f);
        Add<MeshRenderer>(store.popupChar).sharedMaterial = store.defaultCostume;
        var character = Obj("Character", null, Gui - 3f, -1.2f, 0, 0.6f, 1.2f);
        // Art makes a new material named defaultCostume, a separate instance from
        // store.defaultCostume.
        Art(character, "defaultCostume");
        // The head is a child of the body and sits 0.8 higher.
        var head = Obj("Head", character.transform, Gui - 3f, -0.4f, 0, 0.5f, 0.4f);
        Art(head);
        Add<CharacterChoice>(character).head = head.transform;

        // The categories group and the character stay active; everything listed here starts
        // hidden.
        foreach (var g in new[] { store.helpKitsGroup, store.upgradesGroup, store.costumesGroup, store.shipsGroup, store.coinsGroup, store.buyGroup, store.noMoneyGroup, store.popupChar })
            g.SetActiveRecursively(false);
    }
}
