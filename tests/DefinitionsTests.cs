/*
 * Checks the save data that adding a Definitions component writes. On a first launch it expects
 * build 13, sixteen numbered missions with the first one current, twelve achievements, and a new
 * player owning and wearing the hero. Over a save marked as build 9, it expects the best scores,
 * purchases and current mission to stay, while money and missing mission words are set.
 */
using UnityEngine;
using Xunit;

public class DefinitionsTests : GameTest
{
    /// <summary>
    /// Adding the component is the whole run, and no frames are stepped, so the assertions expect
    /// every write to be finished when AddComponent returns.
    /// </summary>
    static void RunDefinitions() => new GameObject("Definitions").AddComponent(typeof(Definitions));

    [Fact]
    public void FirstLaunchStoresMissionsMakesTheFirstCurrentAndStoresAchievements()
    {
        RunDefinitions();

        Assert.Equal(13, PlayerPrefs.GetInt("buildVersion"));
        // Each mission from 1 to 16 must store its own number under Mission<n>_N.
        for (int n = 1; n <= 16; n++) Assert.Equal(n, PlayerPrefs.GetInt("Mission" + n + "_N"));
        Assert.Equal("learning to play", PlayerPrefs.GetString("Mission1_Title"));
        // The first mission is current, with no progress and no word to collect.
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_N"));
        Assert.Equal("learning to play", PlayerPrefs.GetString("currentMission_Title"));
        Assert.Equal("none", PlayerPrefs.GetString("currentMission_Word"));
        Assert.Equal(11, PlayerPrefs.GetInt("currentMission_Obj1"));
        Assert.Equal(150, PlayerPrefs.GetInt("currentMission_Obj3_goal"));
        Assert.Equal(0, PlayerPrefs.GetInt("currentMission_Obj3_numberOf"));
        Assert.Equal(12, PlayerPrefs.GetInt("AchNumber"));
        Assert.Equal("beat lars", PlayerPrefs.GetString("Ach12_name"));
        Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("magnet"));
        // A new player owns the hero, wears it and is told of the store from 1000 coins.
        Assert.Equal(1, PlayerPrefs.GetInt("hero"));
        Assert.Equal("hero", PlayerPrefs.GetString("chosenCostume"));
        Assert.Equal(1000, PlayerPrefs.GetInt("lowestPrice"));
    }

    [Fact]
    public void OlderSaveKeepsMoneyScoresAndPurchases()
    {
        // Build 9 is below 13, so this save counts as older. The money of -40 checks that the
        // upgrade leaves a balance of 0, not a negative one.
        PlayerPrefs.SetInt("buildVersion", 9);
        PlayerPrefs.SetInt("MyMoney", -40);
        PlayerPrefs.SetInt("BestScore", 3200);
        PlayerPrefs.SetInt("BestScoreCoop", 1500);
        PlayerPrefs.SetInt("robot", 1);
        PlayerPrefs.SetString("chosenCostume", "robot");
        PlayerPrefs.SetInt("Mission1_N", 1);
        // Mission 4 must stay current. Mission15_Word must still be written even though Mission1_N
        // already exists.
        PlayerPrefs.SetInt("currentMission_N", 4);

        RunDefinitions();

        Assert.Equal(13, PlayerPrefs.GetInt("buildVersion"));
        Assert.Equal(0, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal(3200, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(1500, PlayerPrefs.GetInt("BestScoreCoop"));
        Assert.Equal(1, PlayerPrefs.GetInt("robot"));
        Assert.Equal("robot", PlayerPrefs.GetString("chosenCostume"));
        Assert.Equal(4, PlayerPrefs.GetInt("currentMission_N"));
        Assert.Equal("abducted", PlayerPrefs.GetString("Mission15_Word"));
    }
}
