// Stand-in for the leaderboard and achievements service: it logs what it is asked to show and
// the scores it is sent.
using UnityEngine;

public class GameCenterSingleton
{
    static GameCenterSingleton instance;
    public static GameCenterSingleton Instance => instance ??= new GameCenterSingleton();

    public void ShowAchievementUI() => Engine.Log("gamecenter", "show achievements");
    public void ShowLeaderboardUI() => Engine.Log("gamecenter", "show leaderboards");
    public void SendAllAchievements() => Engine.Log("gamecenter", "send achievements");
    public void ReportScore(long score, string leaderboard) => Engine.Log("gamecenter", "score " + score + " to " + leaderboard);
}
