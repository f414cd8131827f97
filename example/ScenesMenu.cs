/*
 * Builds the intro scene, the shared loading screen and the main menu scene with the Scenes
 * helpers. Intro and LoadingScreen both put a Loading component on an object whose auto-playing
 * clip fires "LoadIt" as its last event. MenuGod adds a disabled GameGod to the loading screen and
 * the main menu. MainMenu makes a world camera and a GUI camera, sets up four shadow slots and a
 * planet with a running shadow, and wires a MainMenu component to logo, rating, side menu, stats,
 * XP bar and two hidden submenus.
 */
using UnityEngine;

// Scene 0 (intro), the loading screens (4, 5, "Loading") and scene 1 (main menu).
public static partial class Scenes
{
    // GUI pieces sit around x = 100, where only the GUI camera looks.
    public const float Gui = 100f;

    static void Intro()
    {
        Cam("Main Camera", 0, 0, 2.5f, main: true);
        // The loading text reads the save before Definitions seeds it.
        var loadingObject = Obj("Loading");
        var loading = Add<Loading>(loadingObject);
        loading.intro = true;
        loading.introText = Text("IntroText", loadingObject.transform, 0, -1.5f);
        loading.introJokes = new[] { "warming up the rockets...", "counting the chicks...", "polishing the planets..." };
        // The clip is 8 seconds long and fires the four story events from 1 to 5.5 seconds, the
        // clean-up at 7.5 and LoadIt at the clip's end.
        var anim = Anim(loadingObject, Clip("intro", 8f,
            (1f, "IntroStory1"), (2.5f, "IntroStory2"), (4f, "IntroStory3"), (5.5f, "IntroStory4"), (7.5f, "IntroClean"), (8f, "LoadIt")));
        anim.playAutomatically = true;
        Add<Definitions>(Obj("Definitions"));
        // Definitions and Intro each get an object of their own, created after Loading.
        Add<Intro>(Obj("Intro")).storeOn = true;
    }

    /// <summary>
    /// One builder serves scenes 4, 5 and "Loading".
    /// </summary>
    static void LoadingScreen()
    {
        Cam("Main Camera", 0, 0, 2.5f, main: true);
        var loadingObject = Obj("Loading");
        var loading = Add<Loading>(loadingObject);
        loading.introText = Text("LoadingText", loadingObject.transform, 0, 0, "loading...");
        // The clip lasts 1 second and fires LoadIt at its end.
        Anim(loadingObject, Clip("loading", 1f, (1f, "LoadIt"))).playAutomatically = true;
        // A pause left time stopped: it sets time going, as the game's scenes do.
        MenuGod();
    }

    // The menus only need GameGod's instance, volume and time scale: it is not enabled.
    static void MenuGod()
    {
        var godObject = Obj("GameGod");
        var god = Add<GameGod>(godObject);
        god.menuVersion = true;
        god.enabled = false;
        // GameGod's audio source sits on its own object.
        god.audioSource = Audio(godObject);
    }

    static void MainMenu()
    {
        var world = Cam("Main Camera", 0, 0, 2.5f, main: true);
        var gui = Cam("GUI Camera", Gui, 0, 2.5f, depth: 1, z: -5);
        var sun = Obj("Sun", null, -3, 2, 3.2f);
        // Four shadow slots at z 3.2, lit from the sun up and to the left.
        Shadows(4, sun.transform);

        MenuGod();

        var planet = Obj("Planet", null, 0, -1.5f, 3.2f, 2, 2, 2);
        // Planet is a bare transform; only the matching PlanetArt object at the same spot and
        // scale gets a renderer.
        var planetArt = Obj("PlanetArt", null, 0, -1.5f, 3.2f, 2, 2, 2);
        Art(planetArt);
        // At z 3.1 the shadow sits just in front of the planet at 3.2, seen from the camera at z
        // -10.
        var shadow = Obj("PlayerShadow", null, 0, -0.4f, 3.1f, 0.3f, 0.3f, 0.3f);
        Art(shadow);
        var run = Clip("run", 1f);
        run.wrapMode = WrapMode.Loop;
        Anim(shadow, run).playAutomatically = true;

        var menuObject = Obj("MainMenu");
        var menu = Add<MainMenu>(menuObject);
        menu.guiCamera = gui;
        menu.audioSource = Audio(menuObject);
        menu.planet = planet.transform;
        menu.planetArt = planetArt.transform;
        // The same shadow object serves as both playerShadow and, through its transform, playerc.
        menu.playerShadow = shadow;
        menu.playerc = shadow.transform;
        menu.xpTools = Add<bw>(Obj("XPTools"));
        menu.skyNebula1 = Mat("skyNebula1");
        menu.skyNebula2 = Mat("skyNebula2");

        var logo = Obj("Logo", null, Gui, 1);
        menu.logo = logo.transform;
        menu.logoMenu = Art(logo);
        menu.touchToBegin = Art(Obj("TouchToBegin", null, Gui, -0.5f));

        var rate = Obj("RateThisApp", null, Gui, -2);
        menu.rateThisApp = rate;
        // The three rating buttons sit 0.9 apart along y -2.1.
        Button("NotNow", rate.transform, Gui - 2.5f, -2.1f, 0.8f, 0.3f);
        Button("Never", rate.transform, Gui - 1.6f, -2.1f, 0.8f, 0.3f);
        Button("Yeah", rate.transform, Gui - 0.7f, -2.1f, 0.8f, 0.3f);

        var right = Obj("RightMenu", null, Gui + 3.2f, 0);
        Anim(right, Clip("rightMenuIn", 0.5f));
        menu.rightMenu = right;
        string[] shared = { "Music", "Sound", "Store", "Friends", "Gamecenter", "Achievements" };
        // Side buttons step down by 0.6 from y 2.1: Music 2.1, Sound 1.5, Store 0.9, Friends 0.3,
        // and so on.
        for (int i = 0; i < shared.Length; i++) Button(shared[i], right.transform, Gui + 3.2f, 2.1f - i * 0.6f, 0.9f, 0.4f);
        // Both off icons overlay their buttons at the same y and start disabled.
        menu.musicOffIcon = Art(Obj("MusicOff", right.transform, Gui + 3.2f, 2.1f, -0.1f, 0.3f, 0.3f), enabled: false);
        menu.soundOffIcon = Art(Obj("SoundOff", right.transform, Gui + 3.2f, 1.5f, -0.1f, 0.3f, 0.3f), enabled: false);
        // Each badge sits 0.1 above and 0.4 right of its button: the Store badge near Store at 0.9
        // and the Friends badge near Friends at 0.3.
        menu.redExclamation = Inactive(Obj("StoreBadge", right.transform, Gui + 3.6f, 1.0f, -0.1f, 0.2f, 0.2f));
        Art(menu.redExclamation);
        menu.redFriendExclamation = Inactive(Obj("FriendsBadge", right.transform, Gui + 3.6f, 0.4f, -0.1f, 0.2f, 0.2f));
        Art(menu.redFriendExclamation);

        var stats = Obj("MenuStats", null, Gui - 3, 2);
        Anim(stats, Clip("statsIn", 0.5f));
        menu.menuStats = stats;
        menu.best = Text("Best", stats.transform, Gui - 3, 2.2f);
        menu.coopbest = Text("CoopBest", stats.transform, Gui - 3, 1.9f);

        var xp = Obj("XPBar", null, Gui - 3, 1.5f);
        Anim(xp, Clip("xpIn", 0.5f));
        menu.xpBar = xp;
        menu.myLevel = Text("MyLevel", xp.transform, Gui - 3.3f, 1.5f);
        menu.nextLevel = Text("NextLevel", xp.transform, Gui - 2.3f, 1.5f);
        // A 1 by 0.1 strip, handed to the menu as bar.
        var bar = Obj("Bar", xp.transform, Gui - 3, 1.3f, 0, 1, 0.1f);
        Art(bar);
        menu.bar = bar.transform;

        // Both submenus start inactive and each has its own entry clip.
        var menu1 = Inactive(Obj("Menu1", null, Gui, 0));
        Anim(menu1, Clip("menu1In", 0.5f));
        Button("1player", menu1.transform, Gui, 0.5f);
        Button("2players", menu1.transform, Gui, -0.3f);
        menu.menu1 = menu1;
        var menu2 = Inactive(Obj("Menu2", null, Gui, 0));
        Anim(menu2, Clip("menu2In", 0.5f));
        Button("continue", menu2.transform, Gui, 0.5f);
        Button("new", menu2.transform, Gui, -0.3f);
        Button("back", menu2.transform, Gui, -1.1f);
        menu.menu2 = menu2;
        // Inactive set only the parents, so every button made under them is switched off here as
        // well. Children takes a snapshot of the child list first.
        foreach (var child in Children(menu1.transform)) child.gameObject.active = false;
        foreach (var child in Children(menu2.transform)) child.gameObject.active = false;
    }
}
