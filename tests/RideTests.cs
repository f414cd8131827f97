/*
 * Flies the player through sections in the spaceship and checks what a ride brings: coins and
 * hearts, the saved section, crate powers, a word's letters and a ship skin. Run starts the seeded
 * host only once, calling Start so scene 0 writes the missions; later calls only execute lines.
 * RideToNextSection presses while the nearest coin ahead is above the player and releases
 * otherwise, one step at a time, until the game leaves ship mode or 2000 steps pass. Until polls
 * up to 600 frames for a condition and fails the test if it never holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests : GameTest
{
    Host host;
    GameGod God => GameGod.instance;
    Player P1 => God.player1;

    void Run(params string[] lines)
    {
        if (host == null)
        {
            host = new Host(new[] { "--prefs", PrefsFile, "--seed", "3" });
            Engine.Quiet = true;
            // Scene 0's Definitions writes the missions.
            host.Start();
        }
        foreach (var line in lines) host.Execute(line);
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    // Into the section's ship, then steered at the nearest coin ahead until the player lands in
    // the next section; true when the UFO was seen beside the player.
    bool RideToNextSection(string shipName = "Spaceship")
    {
        var ship = God.section.transform.Find(shipName).position;
        Run($"move Player1 {ship.x} {ship.y}", "frames 2");
        // Touching the ship puts both the player and GameGod into ship mode.
        Assert.True(P1.spaceshipMode && God.spaceshipMode);
        bool ufoNear = false, pressed = false;
        for (int frame = 0; frame < 2000 && God.spaceshipMode; frame++)
        {
            var p = P1.myTransform.position;
            // Takes active coins more than 0.3 ahead of the player, nearest first.
            var coin = Engine.LiveObjects().Where(g => g.active && g.name == "Coin" && g.transform.position.x > p.x + 0.3f)
                .OrderBy(g => g.transform.position.x).FirstOrDefault();
            // With no coin left ahead, it presses while below y 0, steering back toward the
            // middle.
            bool up = coin != null ? coin.transform.position.y > p.y : p.y < 0;
            // A press or release is sent only when the wanted state changes; otherwise one frame
            // passes.
            if (up != pressed) Run(up ? "press 480 320" : "release 480 320");
            else Run("frames 1");
            pressed = up;
            // Any step with the first UFO active within 2.5 of the player counts it as seen.
            ufoNear |= God.enemyUFOs[0].gameObject.active && (God.enemyUFOs[0].transform.position - p).magnitude < 2.5f;
        }
        // A held press is released so the next ride starts unpressed.
        if (pressed) Run("release 480 320");
        Run("frames 30");
        return ufoNear;
    }

    [Fact]
    public void FromASectionTheShipFliesThroughCoinsToTheNextSectionAndUfosComeOnTheSecond()
    {
        Run("set tutorial 1", "set SP_Section 1", "set SP_specificSection 4", "set SP_player1Hearts 3", "load 2", "frames 60");
        // The first ride meets no UFO, and the ride's coin sections are gone after landing.
        Assert.False(RideToNextSection());
        Assert.DoesNotContain(Engine.LiveObjects(), g => g.name.StartsWith("CoinSection"));
        // The run picks up 25 to 30 coins, and the real count, the shown count and the text all
        // agree.
        Assert.InRange(P1.coinsN, 25, 30);
        Assert.Equal(P1.coinsN, P1.coinsNfake);
        Assert.Equal(P1.coinsN.ToString(), Text("Coins1"));
        // The ride adds hearts beyond the 3 saved.
        Assert.True(P1.heartsN > 3);
        Assert.Equal(P1.heartsN.ToString(), Text("Hearts1"));
        // Saved in the section ridden to, which runs at full speed.
        Assert.Equal((2, God.section.name), (PlayerPrefs.GetInt("SP_Section"), "Section " + PlayerPrefs.GetInt("SP_specificSection")));
        Assert.Equal(2f, Time.timeScale);
        Assert.InRange(P1.myTransform.position.x, God.sectionStart.position.x - 2, God.sectionStart.position.x + 1);

        int hearts = P1.heartsN;
        // The second ride meets the UFO beside the player.
        Assert.True(RideToNextSection());
        Assert.Equal(3, PlayerPrefs.GetInt("SP_Section"));
        // No hearts where enemies come, and the UFO's shots hit a steady course.
        Assert.InRange(P1.heartsN, 1, hearts - 1);
        Assert.Equal(P1.heartsN.ToString(), Text("Hearts1"));
        var ridden = God.section.name;
        // Reloading goes back to the section saved on landing.
        Run("load 2", "frames 20");
        Assert.Equal(ridden, God.section.name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AfterItsCountdownACrateFallsAndOpensWithTheJustBoughtPower()
    {
        Run();
        // Mission 3 is made current after Start and before the load.
        Missions.MakeCurrent(3);
        // Magnet and cologne are owned and cologne was just bought, so the crate opens with
        // cologne.
        Run("set tutorial 1", "set magnet 1", "set cologne 1", "set JUSTcologne 1", "load 2", "frames 60");
        RideToNextSection();
        // No crate comes after the first ride; one is falling after the second.
        Assert.False(God.parachute.gameObject.active);
        RideToNextSection();
        var crate = God.parachute.transform;
        Assert.True(crate.gameObject.active);
        float y = crate.position.y;
        Run("frames 30");
        Assert.True(crate.position.y < y);

        Run($"move Player1 {crate.position.x} {crate.position.y}", "frames 2");
        // Opening gives power 6, shows its icon, makes every chick attract, counts objective 4 and
        // clears JUSTcologne, so the bought power is spent once.
        Assert.Equal(6, P1.power);
        Assert.True(God.helpKit.iconPop.active);
        Assert.All(God.spaceChicks, c => Assert.True(c.attract));
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj4_numberOf"));
        Assert.Equal(0, PlayerPrefs.GetInt("JUSTcologne"));
        // The chick it draws catches the running player up, and he carries her.
        var chick = God.spaceChicks.First(c => c.gameObject.active && c.renderer.isVisible);
        var spot = chick.transform.position;
        // The player is placed 1.4 to the right of a visible chick, and the drawn chick reaches
        // him.
        Run($"move Player1 {spot.x + 1.4f} {spot.y}");
        Until(() => P1.carried == chick);
        Assert.Equal(6, P1.power);
        // After 400 more frames the power has run out: power 0, and no chick attracts.
        Run("frames 400");
        Assert.Equal(0, P1.power);
        Assert.All(God.spaceChicks, c => Assert.False(c.attract));
        Assert.Empty(Engine.Errors);
    }

    // A crate dropped as a section change drops it, opened with the power just bought.
    void OpenCrate(string power)
    {
        // The owned and just-bought flags are set before the crate opens, so it gives that power.
        Run("set " + power + " 1", "set JUST" + power + " 1");
        // The parachute and kit are restarted by hand instead of coming from a section change.
        God.parachute.myGameObject.SetActiveRecursively(true);
        God.parachute.ParachuteRestart();
        God.helpKit.Restart();
        var crate = God.helpKit.transform.position;
        Run($"move Player1 {crate.x} {crate.y}", "frames 2");
    }

    void Until(System.Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++) Run("frames 1");
        Assert.True(done());
    }

    [Fact]
    public void ACratesMineWeaponAndMagnetTakeEffect()
    {
        Run("set tutorial 1", "set SP_Section 6", "set SP_specificSection 2", "set SP_player1Hearts 9", "load 2", "frames 30");
        // The mine is left where the player lands; a walker that touches it dies.
        OpenCrate("mines");
        // The mine appears once the player has landed after the opening.
        Until(() => P1.mine.active && P1.touchingPlanet);
        var mine = P1.mine.transform.position;
        // The walker moved onto the mine dies.
        Run($"move Walker {mine.x} {mine.y}", "frames 2");
        Assert.Null(GameObject.Find("Walker"));

        // The blade reaches past the player and kills the caterpillar it touches.
        OpenCrate("blade");
        Assert.True(P1.weapons[2].active);
        var worm = GameObject.Find("Minhoca").transform.position;
        // From 0.4 to the right of the caterpillar, the blade reaches it.
        Run($"move Player1 {worm.x + 0.4f} {worm.y}", "frames 2");
        Assert.Null(GameObject.Find("Minhoca"));
        // Two kills: the walker by the mine and the caterpillar by the blade.
        Assert.Equal(2, God.killCounter.myKills);

        // The magnet draws the ride's coins within reach.
        OpenCrate("magnet");
        var ship = God.section.transform.Find("Spaceship").position;
        Run($"move Player1 {ship.x} {ship.y}", "frames 2");
        // Waits for the ride's coin section to exist, then records where each coin was laid.
        Until(() => God.myCoinSection);
        var coins = God.myCoinSection.transform;
        var laid = Scenes.Children(coins).Select(c => c.position).ToArray();
        Until(() =>
        {
            Run(P1.myTransform.position.y < 0 ? "press 480 320" : "release 480 320");
            // Children are matched to the recorded positions by order; this stops once any coin
            // has moved from where it was laid, drawn in by the magnet.
            return Scenes.Children(coins).Where((c, i) => c.position != laid[i]).Any();
        });
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AWordsLettersAppearOneASectionAndTheLastClearsTheWordMission()
    {
        Run();
        // Mission 2 is the one with the word ufo.
        Missions.MakeCurrent(2);
        Run("set tutorial 1", "load 2", "frames 60");
        foreach (var letter in "ufo")
        {
            // Each letter stands at the section's letterSpot, and touching it turns its collider
            // off.
            var spot = God.section.letterSpot.position;
            Assert.True(God.letter.letext.gameObject.active);
            Assert.Equal(letter.ToString(), God.letter.letext.text);
            Assert.Equal((spot.x, spot.y), (God.letter.transform.position.x, God.letter.transform.position.y));
            Assert.Equal("ufo", PlayerPrefs.GetString("currentMission_Word"));
            Run($"move Player1 {spot.x} {spot.y}", "frames 2");
            Assert.False(God.letter.collider.enabled);
            // There is no ride after the last letter.
            if (letter != 'o') RideToNextSection();
        }
        Assert.Equal(3, God.HowManyLetters());
        // With all three letters collected, the word is reset to none.
        Assert.Equal("none", PlayerPrefs.GetString("currentMission_Word"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AJustBoughtShipSkinTakesTheShipsPlaceOnceAndFlies()
    {
        Run("set tutorial 1", "set JUSTspaceShip2 1", "load 2", "frames 5");
        var skin = God.section.transform.Find("Spaceship2(Clone)");
        // The just-bought skin takes the ship's place at x 16.5 on the world plane, and its flag
        // is cleared so this happens once.
        Assert.Equal(new Vector3(16.5f, 0, Scenes.WorldZ), skin.position);
        Assert.Null(God.section.transform.Find("Spaceship"));
        Assert.Equal(0, PlayerPrefs.GetInt("JUSTspaceShip2"));
        // The skin flies like the ship, landing in the next section, which is saved as section 1.
        RideToNextSection("Spaceship2(Clone)");
        Assert.True(P1.touchingPlanet);
        Assert.Equal(1, PlayerPrefs.GetInt("SP_Section"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheSmallTestSectionPutsThePlayersAtItsStartAndAddsTheOrbitTester()
    {
        Run("set tutorial 1", "set SP_Section 3", "set SP_specificSection 31", "load 2", "frames 10");
        // The players start at x -16, the camera ends up left of -20, and the orbit tester is
        // added to the scene.
        Assert.Equal(-16f, P1.myTransform.position.x, 1);
        Assert.True(God.theCamera.position.x < -20);
        Assert.Contains("[scene] add orbitSectionTester", Engine.History);
        Assert.Empty(Engine.Errors);
    }
}
