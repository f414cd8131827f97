/*
 * Checks the pause menu and the end-of-run results through a Host built with a fixed seed. Run
 * creates the host on first use and then only executes lines, and each test sets saved values with
 * set commands before load 2 so the run starts from them. The assertions read text meshes,
 * PlayerPrefs, Time.timeScale and Engine.History, where scene loads and leaderboard calls appear
 * as log lines.
 */
using System.Linq;
using System.Globalization;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    Host host;
    /// <summary>
    /// Read on every use, since a load can replace the instance.
    /// </summary>
    GameGod God => GameGod.instance;

    void Run(params string[] lines)
    {
        if (host == null)
        {
            host = new Host(new[] { "--prefs", PrefsFile, "--seed", "3" });
            Engine.Quiet = true;
        }
        foreach (var line in lines) host.Execute(line);
    }

    // The pause button is gone once pressed, so it is clicked where it is seen.
    void ClickPause()
    {
        // The button's screen position is formatted with invariant culture so the click command
        // parses it under any locale.
        var p = Host.ScreenPoint("Pause");
        Run(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", p.x, p.y));
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
    static bool Logged(string line) => Engine.History.Contains(line);

    // A saved run: section 6 (Section 2), with what the results will count.
    void SavedRun(int hearts)
    {
        // These values are what the results count later; MyMoney 10 plus the 40 coins gives the 50
        // checked after a death.
        Run("set tutorial 1", "set SP_Section 6", "set SP_specificSection 2", "set SP_player1Hearts " + hearts, "set SP_player2Hearts 3",
            "set SP_player1Coins 40", "set SP_player1Chick 2", "set SP_numberOfKills 3", "set MyMoney 10", "load 2", "frames 20");
    }

    void TouchEnemy()
    {
        // A bare object on the enemy layer with a box collider is enough to hit the player, and 2
        // frames after the move its hearts fall from 3 to 2.
        var enemy = new GameObject("Enemy") { layer = Scenes.EnemyLayer };
        enemy.AddComponent(typeof(BoxCollider));
        enemy.transform.position = new Vector3(30, 30, 0);
        Run("move Player1 30 30", "frames 2");
    }

    [Fact]
    public void PauseStopsTheGameAndResumeRetryAndMenuLeaveIt()
    {
        // Objective 1 at 2 of 5 and objective 2 at 1 of 1 give the pause menu one progress line
        // and one check mark.
        Run("set currentMission_Obj1_Title kill", "set currentMission_Obj1_goal 5", "set currentMission_Obj1_numberOf 2",
            "set currentMission_Obj2_goal 1", "set currentMission_Obj2_numberOf 1");
        SavedRun(3);
        TouchEnemy();
        Assert.Equal("2", Text("Hearts1"));

        // A time scale other than 1 shows that Resume brings back the earlier value rather than a
        // default.
        Time.timeScale = 1.8f;
        ClickPause();
        // Pausing stops time by setting the scale to 0.
        Assert.Equal(0, Time.timeScale);
        Assert.True(God.pauseMenu.active && God.pauseButton1.active);
        Assert.Equal("kill 2/5", Text("ObjectiveText1"));
        Assert.True(GameObject.Find("ObjectiveCheck2").renderer.enabled);
        Assert.False(GameObject.Find("ObjectiveCheck1").renderer.enabled);
        Run("frames 5", "click Resume", "frames 30");
        Assert.Equal(1.8f, Time.timeScale);
        Assert.False(God.pauseMenu.active);

        ClickPause();
        // Escape closes the menu as Resume does.
        Run("frames 5", "key Escape", "frames 2");
        Assert.False(God.pauseMenu.active);

        ClickPause();
        Run("frames 5", "click Menu");
        ThroughLoadingTo("1");
        // Going to the menu keeps the saved run: the hearts left after the hit and section 6.
        Assert.Equal(2, PlayerPrefs.GetInt("SP_player1Hearts"));
        Assert.Equal(6, PlayerPrefs.GetInt("SP_Section"));
        // The top level's next title is none.
        Run("set XP 600000", "load 1", "frames 5", "show");

        Run("load 2", "frames 20");
        ClickPause();
        // Retry starts over, clearing the saved section and giving back all 3 hearts.
        Run("frames 5", "click Retry");
        ThroughLoadingTo("2");
        Assert.Equal(0, PlayerPrefs.GetInt("SP_Section"));
        Assert.Equal("3", Text("Hearts1"));
        Assert.Empty(Engine.Errors);
    }

    // A pause left time stopped; the loading screen still goes on to the scene.
    void ThroughLoadingTo(string scene)
    {
        // Only lines logged after this point are searched, and a match needs the loading scene 4
        // first, with the target scene somewhere after it.
        int from = Engine.History.Count;
        bool Reached() => Engine.History.Skip(from).SkipWhile(l => l != "[scene] load 4").Contains("[scene] load " + scene);
        for (int i = 0; i < 300 && !Reached(); i++) Run("frames 1");
        Assert.True(Reached());
    }

    [Fact]
    public void LosingTheLastHeartEndsTheRunWithItsResults()
    {
        // An objective "score at least 2000 on a run" counts the results' score event; the unmet
        // second one keeps the mission from ending.
        Run("set BestScore 1000", "set currentMission_Obj1 1", "set currentMission_Obj1_GoalType 1", "set currentMission_Obj1_Var1 2000", "set currentMission_Obj1_goal 1",
            "set currentMission_Obj2_goal 1");
        SavedRun(1);
        var bottom = God.levelLimit[1].position;
        // With one heart, dropping to the lower level limit kills the player, so the kill camera
        // starts and the saved section is cleared.
        Run(string.Format(CultureInfo.InvariantCulture, "move Player1 0 {0}", bottom.y), "frames 2");
        Assert.True(God.killCam);
        Assert.Equal(0, PlayerPrefs.GetInt("SP_Section"));

        // The 300 frames give the results screen time to show.
        Run("frames 300");
        // 2 chicks, 40 coins and 3 kills.
        Assert.Equal(("2", "40", "3"), (Text("ChicksSaved"), Text("CoinsPicked"), Text("BadGuysDead")));
        Assert.True(Logged("[text] TotalScore: 2640") && Logged("[text] TotalScore: new best!"));
        // Money is 10 + 40 = 50; the best score is replaced because 2640 beats the saved 1000.
        Assert.Equal((50, 2640, 2640), (PlayerPrefs.GetInt("MyMoney"), PlayerPrefs.GetInt("XP"), PlayerPrefs.GetInt("BestScore")));
        Assert.True(Logged("[gamecenter] score 2640 to YOUR_SINGLE_LEADERBOARD_ID"));
        // The score event meets objective 1's 2000 and counts once.
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj1_numberOf"));

        // The click at the left of the screen goes to loading scene 4 with NextMenu set to 2.
        Run("click 10 300", "frames 5");
        Assert.True(Logged("[scene] load 4"));
        Assert.Equal(2, PlayerPrefs.GetInt("NextMenu"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ResultsMenuReachesTheScoresTheStoreAndFriends()
    {
        SavedRun(1);
        TouchEnemy();
        // Once the results are up, the achievements and leaderboards buttons each log their call.
        Run("frames 300", "click Achievements", "click Leaderboards");
        Assert.True(Logged("[gamecenter] show achievements") && Logged("[gamecenter] show leaderboards"));
        Run("click Store", "frames 5");
        // Store sets NextMenu to 3 and records that the menu was reached from a game.
        Assert.Equal((3, 1), (PlayerPrefs.GetInt("NextMenu"), PlayerPrefs.GetInt("cameFromGame")));

        // This time it dies riding, and the ship goes down with it.
        Run("set cameFromGame 0");
        // cameFromGame was cleared just before, so its value of 1 below comes only from the
        // Friends click.
        SavedRun(1);
        var ship = GameObject.Find("Spaceship").transform.position;
        Run($"move Player1 {ship.x} {ship.y}", "frames 2");
        Assert.True(God.player1.spaceshipMode);
        TouchEnemy();
        // The hit while riding hides the ship's wing.
        Assert.False(GameObject.Find("SpaceshipWing").renderer.enabled);
        Run("frames 300", "click Friends", "frames 5");
        // Friends sets NextMenu to 7.
        Assert.Equal((7, 1), (PlayerPrefs.GetInt("NextMenu"), PlayerPrefs.GetInt("cameFromGame")));
        Assert.Empty(Engine.Errors);
    }
}
