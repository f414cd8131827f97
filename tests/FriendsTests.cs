/*
 * Runs the friends screen (scene 7) with a local account file given to the Host by --account. It
 * checks the order of the logged service calls, the leaderboard and invite rows, what tapping each
 * row sends, the offline and failed logins, and leaving the screen. Open writes the account JSON,
 * builds the host and sets the local best score. Dispose removes the account file before the base
 * class removes the preferences.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FriendsTests : GameTest, IDisposable
{
    /// <summary>
    /// A new Guid per test object keeps the account files of different tests apart in the temp
    /// folder.
    /// </summary>
    readonly string AccountFile = Path.Combine(Path.GetTempPath(), "account-" + Guid.NewGuid().ToString("N") + ".json");

    // The player (id 1, 700 on the server) below Ann and above Dee and Cid, with three to invite.
    Host Open(int bestScore = 100, params string[] options)
    {
        File.WriteAllText(AccountFile, "{\"id\":\"1\",\"name\":\"Me\",\"score\":700,\"friends\":[{\"id\":\"2\",\"name\":\"Ann\",\"score\":900}," +
            "{\"id\":\"3\",\"name\":\"Cid\",\"score\":0},{\"id\":\"4\",\"name\":\"Dee\",\"score\":300}]," +
            "\"invite\":[{\"id\":\"7\",\"name\":\"Bob\"},{\"id\":\"8\",\"name\":\"Eve\"},{\"id\":\"9\",\"name\":\"Fay\"}]}");
        var host = new Host(new[] { "--prefs", PrefsFile, "--account", AccountFile }.Concat(options).ToArray());
        Engine.Quiet = true;
        // The local best of 100 is below the server's 700. The first test expects 100 to be posted
        // and 700 to be kept afterwards.
        PlayerPrefs.SetInt("BestScore", bestScore);
        return host;
    }

    static Friends Screen() => (Friends)UnityEngine.Object.FindObjectOfType(typeof(Friends));
    /// <summary>
    /// IndexOf gives -1 for a line never logged, which the first check rejects.
    /// </summary>
    static int Logged(string line) => Engine.History.IndexOf(line);

    [Fact]
    public void LeaderboardFillsInOrderRaisesBestScoreAndScrolls()
    {
        var host = Open();
        host.Execute("load 7");
        host.Execute("frames 12");

        var order = new[] { "[facebook] login", "[log] Got Friends!", "[log] Got Info!", "[facebook] post score 100", "[log] Got scores!", "[log] setup invite cells" }.Select(Logged).ToList();
        Assert.DoesNotContain(-1, order);
        // The sorted indexes equal the original ones only if the six lines were logged in this
        // order.
        Assert.Equal(order.OrderBy(i => i), order);
        var rows = Screen().allFriends;
        // Each of the first four rows is named by its action but shows the friend at that rank:
        // Ann 900, Me 700, Dee 300, Cid 0. The fifth row has empty text.
        Assert.Equal(new[] { "BragOff", "Share", "Brag", "Remind", "Empty", "Empty" }, rows.Take(6).Select(r => r.name));
        Assert.Equal(new[] { "1. Ann", "2. Me", "3. Dee", "4. Cid", "" }, rows.Take(5).Select(r => r.nameText.text));
        Assert.Equal("700", rows[1].scoreText.text);
        Assert.Equal(700, PlayerPrefs.GetInt("BestScore"));
        var invites = Screen().allInvites;
        // The three invitable friends repeat in order to fill eight invite rows.
        Assert.Equal(new[] { "7", "8", "9", "7", "8", "9", "7", "8" }, invites.Select(r => r.myID));
        Assert.All(invites, r => Assert.Equal("Invite", r.name));
        // The third invite row, id 9, must show a photo texture named after that id.
        Assert.Equal("photo 9", invites[2].photo.renderer.material.mainTexture.name);
        Assert.Empty(Engine.Errors);

        // A drag that starts on a row scrolls the list and does not tap the row.
        host.Execute("press Share");
        host.Execute("release 480 600");
        host.Execute("frames 70");
        Assert.True(Screen().currentItems.position.y > 0.5f);
        Assert.DoesNotContain(Engine.History, l => l.StartsWith("[facebook] share"));
    }

    [Fact]
    public void TappingRowsReachesTheServiceWithIdAndBestScore()
    {
        var host = Open();
        host.Execute("load 7");
        host.Execute("frames 12");
        foreach (var row in new[] { "Share", "Remind", "Brag", "BragOff", "Invite" })
        {
            host.Execute("click " + row);
            host.Execute("frames 70");
        }

        Assert.Contains("[facebook] share score 700", Engine.History);
        // Remind goes to Cid (id 3) and brag to Dee (id 4), both ranked below the player's 700.
        Assert.Contains("[facebook] remind 3", Engine.History);
        Assert.Contains("[facebook] brag score 700 to 4", Engine.History);
        Assert.Contains("[facebook] invite 7", Engine.History);
        // Five rows are tapped but four calls are counted, so the BragOff row must send no call
        // with these prefixes.
        Assert.Equal(4, Engine.History.Count(l => new[] { "share", "remind", "brag", "invite " }.Any(a => l.StartsWith("[facebook] " + a))));
        Assert.Equal(new[] { "Invited", "Invite", "Invite", "Invite" }, Screen().allInvites.Take(4).Select(r => r.name));
        // The invite rows are set up a second time after the invite is sent.
        Assert.Equal(2, Engine.History.Count(l => l == "[log] setup invite cells"));
    }

    [Fact]
    public void WithoutAccountTheLoginFailsAndOfflineNoLoginIsTried()
    {
        var host = Open();
        // The host is already built, so deleting the file leaves it with no account to read when
        // scene 7 loads.
        File.Delete(AccountFile);
        host.Execute("load 7");
        host.Execute("frames 5");
        Assert.Contains("[facebook] login", Engine.History);
        Assert.True(Screen().messageFailed.active);
        Assert.False(Screen().messageWelcome.active);

        // Offline, from the main menu's "Friends".
        host = Open(100, "--offline");
        host.Execute("load 1");
        host.Execute("frames 5");
        host.Execute("click Friends");
        host.Execute("frames 150");
        Assert.Contains("[scene] load 7", Engine.History);
        Assert.True(Screen().messageFailed.active);
        Assert.DoesNotContain(Engine.History, l => l.StartsWith("[facebook]"));
    }

    [Fact]
    public void BackLeavesToTheGameItCameFrom()
    {
        var host = Open();
        // With cameFromGame set to 1, Back must lead to scene 4 with NextMenu set to 2, and the
        // flag must end at 0.
        PlayerPrefs.SetInt("cameFromGame", 1);
        host.Execute("load 7");
        host.Execute("frames 12");
        host.Execute("click Back");
        host.Execute("frames 65");

        Assert.Equal("[scene] load 4", Engine.History.Last(l => l.StartsWith("[scene]")));
        Assert.Equal(2, PlayerPrefs.GetInt("NextMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("cameFromGame"));
    }

    /// <summary>
    /// Because the class lists IDisposable again, the interface call reaches this method rather
    /// than the hidden GameTest.Dispose. Calling base.Dispose then removes the preferences file as
    /// well.
    /// </summary>
    public new void Dispose()
    {
        if (File.Exists(AccountFile)) File.Delete(AccountFile);
        base.Dispose();
    }
}
