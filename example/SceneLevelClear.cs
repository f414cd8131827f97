/*
 * Builds the LevelClear results under one GUI root. It sets up four score texts, seven sound
 * clips, a hidden level-up banner and text, a hidden store badge and confetti, and an XP helper.
 * The root's 4.5-second clip plays on its own and fires events in sequence, from Swosh at 0.3
 * through Chicks, Coins, BadGuys and Total to CheckScore at 4.2. A row of four menu buttons along
 * y -1.4 leads to the store, friends, achievements and leaderboards.
 */
using UnityEngine;

// "LevelClear": the results, added on top of a finished run, with the results menu's buttons.
public static partial class Scenes
{
    static void LevelClear()
    {
        var root = Obj("LevelClear", null, Gui, 0);
        var clear = Add<LevelClear>(root);
        // Lines step down 0.4, and the total drops a further 0.1 below the rest.
        clear.chicksSavedT = Text("ChicksSaved", root.transform, Gui - 1, 1.2f);
        clear.coinsPickedT = Text("CoinsPicked", root.transform, Gui - 1, 0.8f);
        clear.badGuysDeadT = Text("BadGuysDead", root.transform, Gui - 1, 0.4f);
        clear.totalScoreT = Text("TotalScore", root.transform, Gui - 1, -0.1f);
        clear.coinSound = new AudioClip { name = "coin" };
        clear.kissSound = new AudioClip { name = "kiss" };
        clear.squishSound = new AudioClip { name = "squish" };
        clear.explosionSound = new AudioClip { name = "explosion" };
        clear.celebration = new AudioClip { name = "celebration" };
        clear.moscas = new AudioClip { name = "flies" };
        clear.swoshSound = new AudioClip { name = "swosh" };
        clear.levelUp = Inactive(Obj("LevelUp", root.transform, Gui, 1.8f));
        clear.levelUpText = Text("LevelUpText", clear.levelUp.transform, Gui, 1.8f);
        // The text is also hidden itself, apart from its inactive parent.
        Inactive(clear.levelUpText.gameObject);
        // Sits beside the Store button on its row, at x Gui + 1.6 against the button's Gui + 1.2.
        clear.redExclamation = Inactive(Obj("StoreBadge", root.transform, Gui + 1.6f, -1.4f, -0.1f, 0.2f, 0.2f));
        Art(clear.redExclamation);
        clear.confetti = Inactive(Obj("Confetti", root.transform, Gui, 2));
        Add<ParticleSystem>(clear.confetti);
        clear.xpTools = Add<bw>(Obj("XPTools", root.transform));
        Anim(root, Clip("levelClear", 4.5f,
            (0.3f, "Swosh"), (1f, "Chicks"), (1.8f, "Coins"), (2.6f, "BadGuys"), (3.4f, "Total"), (4.2f, "CheckScore"))).playAutomatically = true;

        // The buttons are 0.9 wide and spaced 1 apart.
        Button("Store", root.transform, Gui + 1.2f, -1.4f, 0.9f, 0.4f);
        Button("Friends", root.transform, Gui + 2.2f, -1.4f, 0.9f, 0.4f);
        Button("Achievements", root.transform, Gui - 2.2f, -1.4f, 0.9f, 0.4f);
        Button("Leaderboards", root.transform, Gui - 1.2f, -1.4f, 0.9f, 0.4f);
    }
}
