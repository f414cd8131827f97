/*
 * Plays the game scene (scene 2) through Host commands. It checks the tutorial and the section
 * chosen from saved preferences, the player's jump and landing with the camera following, carrying
 * a chick to the ship, and two-player play. Run creates the host on first use with seed 3. Every
 * command in a test therefore goes to one host, and a later load in the same test sees the
 * preferences set earlier.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    Host host;
    GameGod God => GameGod.instance;
    Player P1 => God.player1;
    Player P2 => God.player2;

    void Run(params string[] lines)
    {
        host ??= NewHost();
        foreach (var line in lines) host.Execute(line);
    }

    Host NewHost()
    {
        var h = new Host(new[] { "--prefs", PrefsFile, "--seed", "3" });
        Engine.Quiet = true;
        return h;
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
    static string At(Vector3 v) => v.x.ToString(CultureInfo.InvariantCulture) + " " + v.y.ToString(CultureInfo.InvariantCulture);

    [Fact]
    public void FirstGamePlaysTheTutorialLaterOnesASectionSavedOnesContinue()
    {
        Run("load 2", "frames 10");
        Assert.Equal("Tutorial", God.section.name);
        Assert.True(P1.tutArrow.active);

        // With tutorial set to 1, the next load starts at Section 0 and the tutorial arrow is off.
        Run("set tutorial 1", "load 2", "frames 10");
        Assert.Equal("Section 0", God.section.name);
        Assert.False(P1.tutArrow.active);

        // The SP_ keys describe a saved run: section 4 with 2 hearts, 40 coins, 7 chicks and 3
        // kills, which the HUD and kill counter must show. The difficulty label must read the
        // SP_Section value, 6.
        Run("set SP_Section 6", "set SP_specificSection 4", "set SP_player1Hearts 2", "set SP_player1Coins 40",
            "set SP_player1Chick 7", "set SP_numberOfKills 3", "set SP_worldColor 5", "load 2", "frames 10");
        Assert.Equal("Section 4", God.section.name);
        Assert.Equal(("2", "40", "7"), (Text("Hearts1"), Text("Coins1"), Text("Chicks1")));
        Assert.Equal(3, God.killCounter.myKills);
        Assert.Equal("sections 6", Text("Difficulty"));
        // The saved world color must still be 5 after the load.
        Assert.Equal(5, PlayerPrefs.GetInt("SP_worldColor"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PlayerJumpsFallsBackLandsAndRunsWithTheCameraFollowing()
    {
        Run("set tutorial 1", "load 2", "frames 60");
        Assert.True(P1.touchingPlanet);
        float x = P1.myTransform.position.x;
        // The nearest planetoid is taken as the one the player stands on. The distance to it is
        // the standing height, which the jump must exceed by 0.3.
        var planet = God.section.myPlanetoids.OrderBy(p => (p.transform.position - P1.myTransform.position).magnitude).First().transform.position;
        float height = (P1.myTransform.position - planet).magnitude;
        Run("frames 30");
        // After 30 more frames x has changed without any input, so the player runs on its own.
        Assert.NotEqual(x, P1.myTransform.position.x);

        // Holding a press for 20 frames lifts the player off. After the release, landing is
        // awaited for up to 600 frames.
        Run("press 480 320", "frames 20");
        Assert.False(P1.touchingPlanet);
        Assert.True((P1.myTransform.position - planet).magnitude > height + 0.3f);
        Run("release 480 320");
        int frames = 0;
        while (!P1.touchingPlanet && frames++ < 600) Run("frames 1");
        Assert.True(P1.touchingPlanet);
        Run("frames 120");
        // After 120 frames the camera must be within 1.5 units of the player in x. The zoom must
        // be at least the game's camera zoom, allowing 0.01 less.
        Assert.InRange(God.theCamera.position.x - P1.myTransform.position.x, -1.5f, 1.5f);
        Assert.True(God.cameraOptions.orthographicSize >= God.cameraZoom - 0.01f);
        // A run with no saved progress must show sections 0.
        Assert.Equal("sections 0", Text("Difficulty"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ThreeChicksAppearAndOneCarriedToTheShipIsSaved()
    {
        Run("set tutorial 1", "set SP_Section 6", "set SP_specificSection 2", "load 2", "frames 10");
        var spots = God.section.chickSpots.Select(s => s.position).ToList();
        var chicks = God.spaceChicks.Where(c => c.gameObject.active).ToList();
        Assert.Equal(3, chicks.Count);
        // Each of the three active chicks must stand within 0.3 of a chick spot and have its hair
        // parented to it.
        Assert.All(chicks, c => Assert.Contains(spots, s => (s - c.transform.position).magnitude < 0.3f));
        Assert.True(chicks.All(c => c.hair != null && c.hair.parent == c.transform));

        Run("move Player1 " + At(chicks[0].transform.position), "frames 2");
        Assert.Equal(chicks[0], P1.carried);
        // Between carrying and delivering, the guide arrow moves across a height of 50. The test
        // checks only which side of 50 it is on.
        Assert.True(God.arrowT.position.y < 50);

        // Moving onto the ship's spot hands the chick over: the player carries nothing, the chick
        // is switched off and the HUD shows 1.
        Run("move Player1 " + At(God.section.planetChick.WhereYouAt()), "frames 2");
        Assert.Null(P1.carried);
        Assert.False(chicks[0].gameObject.active);
        Assert.Equal("1", Text("Chicks1"));
        Assert.True(God.arrowT.position.y > 50);
        Run("frames 90");
        // Ninety frames later the legend must report two chicks left out of the three.
        Assert.Equal("Chick saved! 2 chicks left...", God.legend.myText.text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CoopPlaysBothPlayersAndTheCameraFramesBothOrFallsBackToPlayerOne()
    {
        // With multiplayer set to 1, player two and its HUD must be shown, starting with 3 hearts.
        Run("set tutorial 1", "set multiplayer 1", "load 2", "frames 60");
        Assert.True(P2.gameObject.active && God.player2GUI.gameObject.active);
        Assert.Equal("3", Text("Hearts2"));
        Assert.True(P1.touchingPlanet && P2.touchingPlanet);

        // A press at x 200 must lift only player one, and a press at 760 only player two.
        Run("press 200 320", "frames 5");
        Assert.False(P1.touchingPlanet);
        Assert.True(P2.touchingPlanet);
        Run("release 200 320", "press 760 320", "frames 5");
        Assert.False(P2.touchingPlanet);
        Run("release 760 320", "frames 200");
        float mid = (P1.myTransform.position.x + P2.myTransform.position.x) / 2;
        // With both players on the ground, the camera must be within 1.5 units of their midpoint
        // in x.
        Assert.InRange(God.theCamera.position.x - mid, -1.5f, 1.5f);

        // Player two is moved away to 12, 2. After 400 frames it must be back within 1.5 units of
        // player one in x.
        Run("move Player2 12 2", "frames 400");
        Assert.InRange(P2.myTransform.position.x - P1.myTransform.position.x, -1.5f, 1.5f);
        Assert.Empty(Engine.Errors);
    }
}
