/*
 * Drives the game through a Host with console-style commands and checks, through PlayerPrefs and
 * the log lines kept in Engine.History, how reported events move mission objectives and
 * achievements. StartRun boots scene 0 before loading scene 2, so the saved current mission exists
 * before any event arrives; other tests pick a mission with Missions.MakeCurrent after Start and
 * load again. Events either go straight into GameGod.instance.ReportEvent or come from moving and
 * clicking the player, and frames commands give the game time to react. Pop-ups are counted by
 * exact matching lines, so a title shown twice counts twice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// Each test's start code replaces this host, and all later commands go through it.
    /// </summary>
    Host host;

    // A first launch (scene 0 seeds the save), then a run.
    void StartRun()
    {
        host = new Host(new[] { "--prefs", PrefsFile });
        Engine.Quiet = true;
        host.Start();
        host.Execute("set tutorial 1");
        host.Execute("load 2");
        // A few frames let the loaded scene finish its start-up before any event is reported.
        host.Execute("frames 5");
    }

    /// <summary>
    /// The defaults give one occurrence with zero arguments; howMuch is the amount added at once,
    /// as with Report(2, 0, 0, 150) below.
    /// </summary>
    static void Report(int type, int arg1 = 0, int arg2 = 0, int howMuch = 1) => GameGod.instance.ReportEvent(type, arg1, arg2, howMuch);
    /// <summary>
    /// Counts exact log lines, so the result is how many times a mission pop-up with that title was
    /// shown, not just whether it was.
    /// </summary>
    static int Popups(string title) => Engine.History.Count(l => l == "[text] MissionPopText: " + title);

    [Fact]
    public void FinishedObjectivesShowOnceAndAllFourPayTheRewardAndMakeTheNextMissionCurrent()
    {
        StartRun();
        // The first launch leaves mission 1 as the current mission.
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_N"));
        Report(11);
        host.Execute("frames 600");
        // The 600 frames give the pop-up time to appear, and it appears exactly once.
        Assert.Equal(1, Popups("complete the tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj1_complete"));

        // The money is read before the reward so that only the increase is checked.
        int money = PlayerPrefs.GetInt("MyMoney");
        // These reports feed the remaining objectives; once all four are complete, the 900 frames
        // cover the payout and the switch to the next mission.
        for (int i = 0; i < 3; i++) Report(3, 0, 2);
        Report(2, 0, 0, 150);
        for (int i = 0; i < 4; i++) Report(6, 20);
        host.Execute("frames 900");

        // The finished first objective is not shown again when the mission closes.
        Assert.Equal(1, Popups("complete the tutorial"));
        Assert.Equal(money + 150, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentMission_N"));
        Assert.Equal("ufo", PlayerPrefs.GetString("currentMission_Word"));
        // The new mission's rows start at zero rather than taking over the old counts.
        Assert.Equal(0, PlayerPrefs.GetInt("currentMission_Obj1_numberOf"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OneRunObjectivesStartOverOnTheNextRunAndTheOthersKeepTheirCount()
    {
        StartRun();
        // First run: 100 toward the one-run coin objective and one chick saved.
        Report(2, 0, 0, 100);
        Report(3);
        // Loading scene 2 again starts a new run, which sets the one-run counter back to zero.
        host.Execute("load 2");
        host.Execute("frames 5");
        Report(2, 0, 0, 60);
        host.Execute("frames 600");

        // 100 + 60 would finish "150 coins on one run"; the chick saved before is kept.
        Assert.Equal(0, PlayerPrefs.GetInt("currentMission_Obj3_complete"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj2_numberOf"));
        // No frames pass between this report and the read below, so the count is written at once:
        // 1 becomes 2.
        Report(3);
        Assert.Equal(2, PlayerPrefs.GetInt("currentMission_Obj2_numberOf"));
    }

    /// <summary>
    /// Invariant culture keeps a dot as the decimal separator so the move command parses the
    /// coordinates under any locale; z is dropped.
    /// </summary>
    static string At(Vector3 v) => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", v.x, v.y);

    [Fact]
    public void PlayReportsSwapsAndSavedChicksByHair()
    {
        // A fixed seed makes the section's random choices repeat from run to run.
        host = new Host(new[] { "--prefs", PrefsFile, "--seed", "5" });
        Engine.Quiet = true;
        host.Start();
        // Made current before the load so this run reports into mission 4's rows.
        Missions.MakeCurrent(4);
        host.Execute("set tutorial 1");
        host.Execute("set SP_Section 6");
        host.Execute("load 2");
        host.Execute("frames 10");
        // Only active chicks can be reached; the player touches the first, then the second, and
        // the second's hair is the one read.
        var chicks = GameGod.instance.spaceChicks.Where(c => c.gameObject.active).ToList();
        host.Execute("move Player1 " + At(chicks[0].transform.position));
        host.Execute("frames 2");
        host.Execute("move Player1 " + At(chicks[1].transform.position));
        host.Execute("frames 2");
        int hair = chicks[1].HairColor();
        // Moving onto the planet chick completes the save that the rows below count.
        host.Execute("move Player1 " + At(GameGod.instance.section.planetChick.WhereYouAt()));
        host.Execute("frames 2");

        // Row 3 counts one whatever the hair, while rows 1 and 2 count only hair 2 and hair 1, so
        // at most one of them moves.
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj3_numberOf"));
        Assert.Equal(hair == 2 ? 1 : 0, PlayerPrefs.GetInt("currentMission_Obj1_numberOf"));
        Assert.Equal(hair == 1 ? 1 : 0, PlayerPrefs.GetInt("currentMission_Obj2_numberOf"));
        // Hair 3 is allowed and leaves both hair rows at zero.
        Assert.InRange(hair, 1, 3);
        Assert.Empty(Engine.Errors);
    }

    // A saved run in Section 2 with the given hearts and chicks saved.
    void SavedRun(int mission, int hearts, int chicks)
    {
        // Set before the load so the run below reports into this mission's rows.
        Missions.MakeCurrent(mission);
        // Hearts and chicks are saved values that the load restores; the 30 frames let the player
        // settle on the planet, as the first check after the call expects.
        foreach (var line in new[] { "set tutorial 1", "set SP_Section 6", "set SP_specificSection 2", "set SP_player1Hearts " + hearts,
            "set SP_player1Chick " + chicks, "load 2", "frames 30" })
            host.Execute(line);
    }

    void Until(System.Func<bool> done)
    {
        // Steps one frame at a time, up to 600 frames, and fails the test if the condition never
        // holds.
        for (int i = 0; i < 600 && !done(); i++) host.Execute("frames 1");
        Assert.True(done());
    }

    /// <summary>
    /// Reads the progress of objective n of the current mission.
    /// </summary>
    static int Row(int n) => PlayerPrefs.GetInt("currentMission_Obj" + n + "_numberOf");

    [Fact]
    public void ARunsJumpsLandingsBallDeathsAndScoreReachTheMissionRows()
    {
        host = new Host(new[] { "--prefs", PrefsFile, "--seed", "5" });
        Engine.Quiet = true;
        host.Start();
        var god = GameGod.instance;
        // Mission 7: landing after a jump, the basketball, a death with no chick saved. The first
        // landing of a run follows no jump.
        SavedRun(7, 1, 0);
        // Read again after the load rather than relying on the reference taken before it.
        god = GameGod.instance;
        Assert.True(god.player1.touchingPlanet);
        // Standing on the planet at load time has not counted as a landing.
        Assert.Equal(0, Row(1));
        // The click starts a jump, so the next landing counts in row 1.
        host.Execute("click 480 320");
        Until(() => god.player1.touchingPlanet);
        Assert.Equal(1, Row(1));
        int touches = Row(4);
        // Touching the ball adds one to row 4, compared against the count read just before.
        host.Execute("move Player1 " + At(GameObject.Find("Ball").transform.position));
        host.Execute("frames 2");
        Assert.Equal(touches + 1, Row(4));
        host.Execute("move Player1 " + At(god.levelLimit[1].position));
        // A one-run objective shows only its pop-up.
        Until(() => Popups("dont save any chick for one run") == 1);

        // Mission 13: a jump, a death in the ship.
        SavedRun(13, 1, 1);
        god = GameGod.instance;
        host.Execute("click 480 320");
        // Row 4 counts the jump at the click, before any frame passes.
        Assert.Equal(1, Row(4));
        // Boarding the ship and then dropping to the lower level limit is a death in the ship,
        // which row 1 counts.
        host.Execute("move Player1 " + At(god.section.transform.Find("Spaceship").position));
        host.Execute("frames 2");
        host.Execute("move Player1 " + At(god.levelLimit[1].position));
        host.Execute("frames 2");
        Assert.Equal(1, Row(1));

        // Mission 12: the points of a one player run.
        SavedRun(12, 1, 11);
        host.Execute("move Player1 " + At(GameGod.instance.levelLimit[1].position));
        // Waits until the results log a total beginning with 11.
        Until(() => Engine.History.Any(l => l.StartsWith("[text] TotalScore: 11")));
        // Row 1 counts the run's points once and row 2 stays at zero.
        Assert.Equal((1, 0), (Row(1), Row(2)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnObjectiveWhoseConditionFailsLeavesTheNextOfItsTypeCounting()
    {
        StartRun();
        // Mission 8 is made current after the first launch, and the reload makes the run play
        // under it.
        Missions.MakeCurrent(8);
        host.Execute("load 2");
        host.Execute("frames 5");
        // A caterpillar kill is no slime kill.
        Report(4, 2);
        // The kill passes over objective 1, whose condition it fails, and counts in objective 2,
        // the next of that type.
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("currentMission_Obj1_numberOf"), PlayerPrefs.GetInt("currentMission_Obj2_numberOf")));
    }

    [Fact]
    public void AchievementsCountTheirEventsAndShowOnceAtTheirGoal()
    {
        StartRun();
        // Two equal reports of one type and two type 4 reports with different first arguments.
        Report(999, 1);
        Report(999, 1);
        Report(4, 4);
        Report(4, 1);

        // The achievement that reaches its goal shows its pop-up exactly once.
        Assert.Equal(1, Engine.History.Count(l => l == "[text] AchievementPopText: ridiculous!"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ach7_complete"));
        // The counter key is read from the save instead of being written out here.
        var boogieman = PlayerPrefs.GetString("Ach4_ID");
        // The row holds 2 after the reports above but is still not complete, so its goal is above
        // 2.
        Assert.Equal(2, PlayerPrefs.GetInt(boogieman + "_numberOf"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ach4_complete"));
    }
}
