/*
 * Plays short saved runs in chosen sections and checks three enemies. For each, one shot must cost
 * the player one heart, the enemy must die of a named cause, and the kill must move a row of the
 * current mission in the pause menu. Play builds a fresh Host with seed 3, so enemy placement
 * repeats from run to run. Fired and HitBy pin Player1 to one spot frame by frame, so aim and shot
 * paths repeat too.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    Host host;
    GameGod God => GameGod.instance;
    Player P1 => God.player1;
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// The invariant culture keeps a dot as the decimal point, so a command's two coordinates split
    /// cleanly on any machine locale.
    /// </summary>
    static string At(float x, float y) => x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture);

    void Run(params string[] lines)
    {
        foreach (var line in lines) host.Execute(line);
    }

    // A saved run in section n (the intro seeds the missions) with mission m current.
    void Play(int n, int m)
    {
        host = new Host(new[] { "--prefs", PrefsFile, "--seed", "3" });
        Engine.Quiet = true;
        host.Start();
        Missions.MakeCurrent(m);
        // The SP_ keys choose section n of a six-section run, and nine hearts let the player
        // survive several hits. Ten frames let the scene settle before the test acts.
        Run("set tutorial 1", "set SP_Section 6", "set SP_specificSection " + n, "set SP_player1Hearts 9", "load 2", "frames 10");
    }

    void Current(int m)
    {
        Missions.MakeCurrent(m);
        // Makes mission m current and has the running game reload it, so objectives counted after
        // this point belong to m.
        God.missions.GetCurrentMission();
    }

    // The pause menu's row: title and count.
    string Row(int i)
    {
        // The rows are rebuilt before reading, so the text includes progress made since the last
        // refresh.
        God.missions.RefreshListToShow();
        // Rows are numbered from 1, while the list counts from 0.
        return God.missions.objectivesUI[i - 1].progress.text;
    }

    void Hold(float x, float y) => Run("move Player1 " + At(x, y), "frames 1");

    // Keeps the player at x, y until the named shot is fired at it (the ones before gone), and
    // with HitBy until it hits.
    GameObject Fired(string shot, float x, float y)
    {
        // The first loop waits out any earlier shot of this name, so the shot found afterwards is
        // a new one. Each loop gives up after 300 frames, and then the result can be null.
        for (int f = 0; f < 300 && Find(shot + "(Clone)"); f++) Hold(x, y);
        for (int f = 0; f < 300 && !Find(shot + "(Clone)"); f++) Hold(x, y);
        return Find(shot + "(Clone)");
    }

    void HitBy(string shot, float x, float y)
    {
        var fired = Fired(shot, x, y);
        int hearts = P1.heartsN;
        // Waits up to 100 frames for the shot to disappear, then requires exactly one heart fewer.
        for (int f = 0; f < 100 && fired; f++) Hold(x, y);
        Assert.Equal(hearts - 1, P1.heartsN);
    }

    [Fact]
    public void RockOctopusRocketsThePlayerAndDiesOfAnAsteroid()
    {
        Play(1, 8);
        var octopus = God.section.bazookas[0].transform.position;
        HitBy("Rocket", octopus.x - 0.4f, octopus.y + 1.1f);

        // The object named a is put just above the octopus and given a downward speed of 3. Within
        // ten frames the octopus must be gone and counted as a kill.
        Run("move a " + At(octopus.x, octopus.y + 0.6f), "frames 1");
        Find("a").rigidbody.velocity = new Vector3(0, -3, 0);
        Run("frames 10");
        Assert.Null(Find("RockOctopus"));
        Assert.Equal(1, God.killCounter.myKills);
        Assert.Equal("kill 3 rockoctopuses 1/3", Row(3));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SharkshooterShootsThePlayerAndBadGuysAndDiesOfAWeapon()
    {
        Play(3, 9);
        var shark = God.section.pirates[0].transform.position;
        HitBy("SharkShot", shark.x, shark.y - 1);
        // Its shot kills another enemy: a kill with fire.
        var slime = Find("Slime");
        Fired("SharkShot", shark.x, shark.y - 1);
        // Moving the shot onto the slime and running 60 frames must switch the slime off and count
        // as one kill by fire.
        Run("move SharkShot(Clone) " + At(slime.transform.position.x, slime.transform.position.y), "frames 60");
        Assert.False(slime.active);
        Assert.Equal("kill 5 bad guys with fire or explosions 1/5", Row(3));

        Current(12);
        // The player's blade (layer 26).
        P1.weapons[2].active = true;
        Run("move Blade1 " + At(shark.x, shark.y), "frames 2");
        Assert.Null(Find("Sharkshooter"));
        Assert.Equal(2, God.killCounter.myKills);
        Assert.Equal("kill 5 sharkshooters  1/5", Row(3));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BombshipIsRunAroundBombsThePlayerAndExplodesOfADodgedRocket()
    {
        Play(5, 10);
        var ship = God.section.bombships[0].transform.position;
        Run("move Player1 " + At(ship.x, ship.y + 0.45f), "frames 2");
        // Standing 0.45 above the ship must count as touching it, and must add 1 to the mission
        // that counts touches on one run.
        Assert.True(P1.touchingPlanet);
        Assert.Equal("touch an enemy ship 10 times on one run 1/10", Row(2));

        Current(13);
        float landed = Time.time;
        while (Time.time - landed < 10.1f) Run("frames 10");
        Assert.True(P1.touchingPlanet);
        Run("press 480 320", "release 480 320", "frames 5");
        // A tap jumps off the ship, and only after leaving must the mission show 1/1.
        Assert.False(P1.touchingPlanet);
        Assert.Equal("run around a bombship for 10seconds 1/1", Row(3));

        HitBy("Bomb", ship.x + 1.2f, ship.y);
        // Between the octopus and the ship, the player dodges the rocket and it hits the ship.
        Current(14);
        var octopus = God.section.bazookas[0].transform.position;
        // The dodge point lies 2 units from the octopus toward the ship. A rocket fired at it
        // keeps flying toward the ship once the player steps aside.
        var dodge = octopus + (ship - octopus).normalized * 2;
        Fired("Rocket", dodge.x, dodge.y);
        // The player steps aside with no frame run in between. Then up to 100 frames pass until
        // the ship is gone.
        Run("move Player1 " + At(ship.x + 1.2f, ship.y));
        for (int f = 0; f < 100 && Find("Bombship"); f++) Run("frames 1");
        Assert.Null(Find("Bombship"));
        Assert.Equal("explode 5 enemy ships 1/5", Row(2));
        Assert.Empty(Engine.Errors);
    }
}
