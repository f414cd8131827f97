/*
 * Drives the intro, the loading screens and the main menu through a Host. It checks the
 * preferences they write and the logged lines for scenes, the store, game services, links and the
 * exit dialog. Start makes a host on the test's own preferences file and runs the intro only when
 * asked, so the other tests load a scene themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    Host Start(bool intro = false)
    {
        var host = new Host(new[] { "--prefs", PrefsFile });
        Engine.Quiet = true;
        if (intro) host.Start();
        return host;
    }

    /// <summary>
    /// A line counts only when a whole logged line matches it exactly.
    /// </summary>
    static bool Logged(string line) => Engine.History.Contains(line);

    [Fact]
    public void FirstLaunchSeedsTheSaveAsksTheStoreShowsTheIntroAndOpensTheMenu()
    {
        var host = Start(intro: true);
        // Within 260 frames the intro must seed the save, ask the store for products, show its
        // line and load scene 1.
        host.Execute("frames 260");

        Assert.Equal(1, PlayerPrefs.GetInt("HD"));
        Assert.Equal(1, PlayerPrefs.GetInt("JustOpenedGame"));
        Assert.Equal(16, PlayerPrefs.GetInt("Mission16_N"));
        Assert.True(Logged("[store] load products"));
        Assert.True(Logged("[text] IntroText: damn, loading time ?! already ?"));
        Assert.True(Logged("[scene] load 1"));
        Assert.Empty(Engine.Errors);

        // A later open tells one of the jokes instead.
        host = Start(intro: true);
        host.Execute("frames 260");
        Assert.False(Logged("[text] IntroText: damn, loading time ?! already ?"));
        Assert.Contains(Engine.History, l => l.StartsWith("[text] IntroText: ") && l.EndsWith("..."));
    }

    [Theory]
    [InlineData(4, 0, 1)]
    [InlineData(5, 2, 2)]
    public void LoadingScreensLoadTheNextMenu(int screen, int nextMenu, int expected)
    {
        Start();
        PlayerPrefs.SetInt("NextMenu", nextMenu);
        // The loading screen is opened directly through Engine. The first case expects scene 1
        // after NextMenu 0, and the second scene 2 after NextMenu 2. Only the ending of the scene
        // line is matched.
        Engine.LoadScene(screen);
        Engine.Frames(70);
        Assert.Contains(Engine.History, l => l.StartsWith("[scene] ") && l.EndsWith(" " + expected));
    }

    [Fact]
    public void MainMenuStartsAGameFromThePlayMenu()
    {
        var host = Start();
        host.Execute("load 1");
        host.Execute("frames 2");
        host.Execute("click 100 100");
        host.Execute("frames 30");
        host.Execute("click 1player");
        host.Execute("frames 130");

        // Starting a single game must set JustOpenedGame and multiplayer to 0 and NextMenu to 2,
        // and must pass through the scene named Loading.
        Assert.Equal(0, PlayerPrefs.GetInt("JustOpenedGame"));
        Assert.Equal(0, PlayerPrefs.GetInt("multiplayer"));
        Assert.Equal(2, PlayerPrefs.GetInt("NextMenu"));
        Assert.True(Logged("[scene] load Loading"));
    }

    [Fact]
    public void SavedProgressOpensTheContinueMenuWhereNewClearsIt()
    {
        var host = Start();
        // A saved MP_Section makes 2players open Menu2 instead of starting a game. Back returns to
        // Menu1, and New clears MP_Section to 0 and starts a two-player game.
        PlayerPrefs.SetInt("MP_Section", 4);
        host.Execute("load 1");
        host.Execute("frames 2");
        host.Execute("click 100 100");
        host.Execute("frames 30");
        host.Execute("click 2players");
        host.Execute("frames 130");
        Assert.True(GameObject.Find("Menu2").active);
        host.Execute("click back");
        host.Execute("frames 130");
        Assert.True(GameObject.Find("Menu1").active);
        host.Execute("click 2players");
        host.Execute("frames 130");
        host.Execute("click new");
        host.Execute("frames 130");

        Assert.Equal(1, PlayerPrefs.GetInt("multiplayer"));
        Assert.Equal(0, PlayerPrefs.GetInt("MP_Section"));
        Assert.True(Logged("[scene] load Loading"));
    }

    [Fact]
    public void MenuShowsProgressAndItsButtonsReachTheirPlaces()
    {
        var host = Start();
        // With 1500 XP the menu must show dani san, then graduate, and a bar one third full. With
        // 300 money above a lowest price of 250, the store badge must be on.
        PlayerPrefs.SetInt("XP", 1500);
        PlayerPrefs.SetInt("MyMoney", 300);
        PlayerPrefs.SetInt("lowestPrice", 250);
        host.Execute("load 1");
        host.Execute("frames 2");
        Assert.Equal("dani san", GameObject.Find("MyLevel").GetComponent<TextMesh>().text);
        Assert.Equal("graduate", GameObject.Find("NextLevel").GetComponent<TextMesh>().text);
        Assert.Equal(0.333f, GameObject.Find("Bar").transform.localScale.x, 3);
        Assert.True(GameObject.Find("StoreBadge").active);

        host.Execute("click Music");
        host.Execute("frames 60");
        Assert.Equal(1, PlayerPrefs.GetInt("musicOff"));
        host.Execute("click Sound");
        host.Execute("frames 60");
        Assert.Equal(1, PlayerPrefs.GetInt("soundOff"));
        host.Execute("click Gamecenter");
        host.Execute("frames 60");
        Assert.True(Logged("[gamecenter] show achievements"));
        host.Execute("click Yeah");
        host.Execute("frames 130");
        Assert.Equal(1, PlayerPrefs.GetInt("HasRated"));
        Assert.Contains(Engine.History, l => l.StartsWith("[url] "));
        // No frames are run after Escape, so the exit dialog line must be logged at once.
        host.Execute("key Escape");
        Assert.True(Logged("[android] DialogUtils.ShowExitDialog"));
        host.Execute("click Friends");
        host.Execute("frames 60");
        // Friends must set NextMenu to 7 and load scene 5, the loading screen that goes on to
        // NextMenu.
        Assert.Equal(7, PlayerPrefs.GetInt("NextMenu"));
        Assert.True(Logged("[scene] load 5"));

        // The toggles are kept for the next start.
        host.Execute("load 1");
        host.Execute("frames 2");
        Assert.True(GameObject.Find("MusicOff").renderer.enabled);
        Assert.True(GameObject.Find("SoundOff").renderer.enabled);
        Assert.Empty(Engine.Errors);
    }
}
