using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    Host host;

    // A first launch (scene 0 seeds the save), then a run.
    void StartRun()
    {
        host = new Host(new[] { "--prefs", PrefsFile });
        Engine.Quiet = true;
        host.Start();
        host.Execute("set tutorial 1");
        host.Execute("load 2");
        host.Execute("frames 5");
    }

    static void Report(int type, int arg1 = 0, int arg2 = 0, int howMuch = 1) => GameGod.instance.ReportEvent(type, arg1, arg2, howMuch);
    static int Popups(string title) => Engine.History.Count(l => l == "[text] MissionPopText: " + title);

    [Fact]
    public void FinishedObjectivesShowOnceAndAllFourPayTheRewardAndMakeTheNextMissionCurrent()
    {
        StartRun();
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_N"));
        Report(11);
        host.Execute("frames 600");
        Assert.Equal(1, Popups("complete the tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj1_complete"));

        int money = PlayerPrefs.GetInt("MyMoney");
        for (int i = 0; i < 3; i++) Report(3, 0, 2);
        Report(2, 0, 0, 150);
        for (int i = 0; i < 4; i++) Report(6, 20);
        host.Execute("frames 900");

        Assert.Equal(1, Popups("complete the tutorial"));
        Assert.Equal(money + 150, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentMission_N"));
        Assert.Equal("ufo", PlayerPrefs.GetString("currentMission_Word"));
        Assert.Equal(0, PlayerPrefs.GetInt("currentMission_Obj1_numberOf"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OneRunObjectivesStartOverOnTheNextRunAndTheOthersKeepTheirCount()
    {
        StartRun();
        Report(2, 0, 0, 100);
        Report(3);
        host.Execute("load 2");
        host.Execute("frames 5");
        Report(2, 0, 0, 60);
        host.Execute("frames 600");

        // 100 + 60 would finish "150 coins on one run"; the chick saved before is kept.
        Assert.Equal(0, PlayerPrefs.GetInt("currentMission_Obj3_complete"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj2_numberOf"));
        Report(3);
        Assert.Equal(2, PlayerPrefs.GetInt("currentMission_Obj2_numberOf"));
    }

    static string At(Vector3 v) => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", v.x, v.y);

    [Fact]
    public void PlayReportsLandingsSwapsAndSavedChicksByHair()
    {
        host = new Host(new[] { "--prefs", PrefsFile, "--seed", "5" });
        Engine.Quiet = true;
        host.Start();
        Missions.MakeCurrent(7);
        host.Execute("set tutorial 1");
        host.Execute("load 2");
        host.Execute("frames 60");
        // "stay off the ground for 3 seconds" counts each landing.
        Assert.True(GameGod.instance.player1.touchingPlanet);
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj1_numberOf"));

        Missions.MakeCurrent(4);
        host.Execute("set SP_Section 6");
        host.Execute("load 2");
        host.Execute("frames 10");
        var chicks = GameGod.instance.spaceChicks.Where(c => c.gameObject.active).ToList();
        host.Execute("move Player1 " + At(chicks[0].transform.position));
        host.Execute("frames 2");
        host.Execute("move Player1 " + At(chicks[1].transform.position));
        host.Execute("frames 2");
        int hair = chicks[1].HairColor();
        host.Execute("move Player1 " + At(GameGod.instance.section.planetChick.WhereYouAt()));
        host.Execute("frames 2");

        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj3_numberOf"));
        Assert.Equal(hair == 2 ? 1 : 0, PlayerPrefs.GetInt("currentMission_Obj1_numberOf"));
        Assert.Equal(hair == 1 ? 1 : 0, PlayerPrefs.GetInt("currentMission_Obj2_numberOf"));
        Assert.InRange(hair, 1, 3);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AchievementsCountTheirEventsAndShowOnceAtTheirGoal()
    {
        StartRun();
        Report(999, 1);
        Report(999, 1);
        Report(4, 4);
        Report(4, 1);

        Assert.Equal(1, Engine.History.Count(l => l == "[text] AchievementPopText: ridiculous!"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ach7_complete"));
        var boogieman = PlayerPrefs.GetString("Ach4_ID");
        Assert.Equal(2, PlayerPrefs.GetInt(boogieman + "_numberOf"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ach4_complete"));
    }
}
