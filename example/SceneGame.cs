/*
 * Registers scene 2 (a run), the "Section 0" to "Section 31" and "Tutorial" scenes, and the
 * spaceship skins 2 and 3 as resources. Game builds the cameras and sun, then the shadows, GameGod
 * with its GUI, pause menu and missions, the two players, the help kit, chicks, enemies, the pow
 * and a first section. The order matters. Players need the shadows, and the help kit copies
 * god.player1 and player2. The objective rows hang under the pause holder, and the pow is animated
 * after GameGod creates it. Every section gets the same fixed layout of five planetoids.
 */
using System.Linq;
using UnityEngine;

// Scene 2 (a run: GameGod, the players, their GUIs and the first section) and the section
// scenes ("Section 0" to "Section 31", "Tutorial"), loaded on top of it, and the ship skins.
public static partial class Scenes
{
    /// <summary>
    /// Planetoids, the asteroids and the bombship share this layer.
    /// </summary>
    public const int PlanetLayer = 18;

    // Shared like project assets: GameGod scrolls these when a planetoid of them is seen.
    static readonly Material[] PlanetSkins = { Mat("planetRock"), Mat("planetIce") };

    static partial void RegisterGame()
    {
        Engine.RegisterScene(2, InWorld(Game));
        for (int n = 0; n <= 31; n++)
        {
            // Declared inside the loop, so each lambda captures its own name.
            var name = "Section " + n;
            Engine.RegisterScene(name, InWorld(() => BuildSection(name)));
        }
        Engine.RegisterScene("Tutorial", InWorld(() => BuildSection("Tutorial")));
        // The ship skins a player owns take the section's ship's place.
        for (int n = 2; n <= 3; n++)
        {
            // A for-loop variable is shared by every lambda that captures it. Without this copy
            // both resources would build skin 4.
            int skin = n;
            // Builds an unparented ship at the origin each time the resource is requested.
            Engine.RegisterResource("Spaceship" + skin, () => BuildSpaceShip(null, 0, 0, skin).gameObject);
        }
    }

    static void Game()
    {
        var world = Cam("Main Camera", 0, 0, 2.2f, main: true);
        Add<AudioListener>(world.gameObject);
        var gui = Cam("GUI Camera", Gui, 0, 2.5f, depth: 1, z: -5);
        var sun = Obj("Sun", null, -3, 3, 3.2f);
        // Before the players: their Start asks it for shadows.
        var shadowGod = Shadows(8, sun.transform);
        // The players are built only after god exists, because BuildPlayer reads god.player1GUI
        // and player2GUI.
        var god = BuildGameGod(world, gui);
        god.shadowGod = shadowGod;
        god.player1 = BuildPlayer(1, god);
        god.player2 = BuildPlayer(2, god);
        // Must follow both players, because BuildHelpKit copies god.player1 and player2 at build
        // time.
        god.helpKit = BuildHelpKit(god);
        god.parachute = god.helpKit.myBody.GetComponent<SoccerBall>();
        BuildChicks(god);
        BuildEnemies(god);
        // Relies on god.powG, created inactive in BuildGameGod.
        BuildGameProps(god);
        // The first section: GameGod.Start needs it; a tutorial or saved run replaces it.
        god.section = BuildSection("Section 0");
    }

    static GameGod BuildGameGod(Camera world, Camera gui)
    {
        var godObject = Obj("GameGod");
        var god = Add<GameGod>(godObject);
        god.audioSource = Audio(godObject);
        god.theCamera = world.transform;
        god.cameraOptions = world;
        god.guiCamera = gui;
        god.allSound = world.GetComponent<AudioListener>();
        // Matches the main camera's 2.2 above.
        god.cameraZoom = 2.2f;
        god.stopMusic = new AudioClip { name = "stopMusic" };
        god.slowMotion = new AudioClip { name = "slowMotion" };
        god.explosionSound = new AudioClip { name = "explosion" };
        god.sectionStart = Obj("SectionStart", null, -1, 0).transform;
        // Bars 400 wide at y 3 and y -3 bound the flight area.
        god.levelLimit = new[] { Obj("TopLimit", null, 0, 3, 0, 400, 1).transform, Obj("BottomLimit", null, 0, -3, 0, 400, 1).transform };
        // Touching one costs a heart.
        foreach (var limit in god.levelLimit) Add<BoxCollider>(limit.gameObject);
        // Nine colors, darkest first. Index 4 is (0.4, 0.2, 0.2).
        god.spaceColors = Enumerable.Range(0, 9).Select(i => new Color(0.1f * i, 0.05f * i, 0.2f, 1)).ToArray();
        BuildBackground(god);
        BuildGameGui(god);
        BuildPauseMenu(god, gui);
        BuildMissions(god);

        // Parked at y 100, far from the play area near y 0.
        god.arrowT = Obj("Arrow", null, 0, 100, -1, 0.3f, 0.3f).transform;
        Art(god.arrowT.gameObject);
        god.letter = BuildLetter();
        god.killCounter = Add<KillCounter>(Obj("KillCounter"));
        god.redAlert = Inactive(Obj("RedAlert", null, Gui, 2, 0, 6, 0.3f));
        Art(god.redAlert);
        Anim(god.redAlert, Clip("shipAlert", 1f));
        god.boom = Inactive(Obj("Boom"));
        god.boomT = god.boom.transform;
        god.powG = Inactive(Obj("Pow"));
        god.powT = god.powG.transform;
        god.lensFlare = Add<LensFlare>(Obj("LensFlare"));
        return god;
    }

    // The parallax layers, the star fields and the materials GameGod scrolls and tints.
    static void BuildBackground(GameGod god)
    {
        god.backGround = Obj("Background", null, 0, 0, 20, 30, 20).transform;
        god.sunLight = Inactive(Obj("SunLight"));
        god.parallaxLayer = Obj("Parallax1", null, 0, 0, 15).transform;
        god.parallaxLayer2 = Obj("Parallax2", null, 0, 0, 10).transform;
        god.nebulaParallaxRenderer = Art(Obj("Nebula", god.parallaxLayer, 0, 0, 15, 30, 20));
        god.nebulaParallax = Mat("nebulaParallax");
        god.planetRotation = Mat("planetRotation");
        // Shares the same array whose materials the planetoids use, so a change to one skin shows
        // on every planetoid of that skin.
        god.rotationMaterials = PlanetSkins;
        god.asteroidrotation = Mat("asteroidRotation");
        god.atmosphere = Mat("atmosphere");
        god.parallax1mat = Mat("parallax1");
        god.parallax2mat = Mat("parallax2");
        god.trail = Mat("trail");
        god.starField = Add<ParticleEmitter>(Obj("StarField", null, 0, 0, 12));
        god.highSpeed = Add<ParticleEmitter>(Obj("HighSpeed", null, 0, 0, 12));
        god.liquidParticles = Add<ParticleSystem>(Obj("LiquidParticles"));
    }

    // What the players read: their hearts, coins and chicks, the legend and the difficulty.
    static void BuildGameGui(GameGod god)
    {
        god.player1GUI = Obj("Player1GUI", null, Gui - 3, 2).transform;
        // Stays inactive until a second player joins.
        god.player2GUI = Inactive(Obj("Player2GUI", null, Gui + 2, 2)).transform;
        var legendObject = Obj("Legend", null, Gui, 1.5f, 0, 4, 0.5f);
        var legend = Add<Legend>(legendObject);
        legend.myRenderer = Art(legendObject);
        legend.myText = Text("LegendText", legendObject.transform, Gui, 1.5f, "", -0.1f);
        legend.myTextRender = legend.myText.GetComponent<MeshRenderer>();
        legend.begginings = new[] { "save the chicks!" };
        legend.sectionStarts = new[] { "a new section..." };
        legend.sectionEndsOK = new[] { "all saved, off we go!" };
        legend.sectionEndsKO = new[] { "chicks left behind..." };
        legend.gameOvers = new[] { "game over" };
        god.legend = legend;
        god.difText = Text("Difficulty", null, Gui + 3, -2.2f);
        god.difMat = god.difText.GetComponent<MeshRenderer>();
        // Indices 0 to 7 read "sections 0" to "sections 7", and index 8 reads "sections 8+".
        god.difScale = Enumerable.Range(0, 9).Select(i => "sections " + (i == 8 ? "8+" : i.ToString())).ToArray();
        // Goes from green at 0 through (0.5, 0.5, 0) at 4 to red at 8.
        god.difColors = Enumerable.Range(0, 9).Select(i => new Color(i / 8f, 1 - i / 8f, 0, 1)).ToArray();
        god.blackLayer = Inactive(Obj("BlackLayer", null, Gui, 0, 1, 8, 6));
        Art(god.blackLayer);
        god.loadingText = Inactive(Text("LoadingText", null, Gui, 0, "loading...").gameObject);
        god.loading2 = Inactive(Text("Loading2", null, Gui, -0.5f, "loading...").gameObject);
    }

    static void BuildPauseMenu(GameGod god, Camera gui)
    {
        god.pause1 = Inactive(Button("Pause", null, Gui + 3.3f, 2.2f, 0.4f, 0.4f));
        god.pause2 = Inactive(Button("Pause2", null, Gui, 2.2f, 0.4f, 0.4f));
        // Holds the pause menu, its three buttons and the objective rows, so they move as one.
        god.pauseTransform = Obj("PauseHolder", null, Gui, 0).transform;
        god.pauseMenu = Inactive(Obj("PauseMenu", god.pauseTransform, Gui, 0));
        Anim(god.pauseMenu, Clip("pauseIn", 0.5f));
        god.pauseButton1 = Inactive(Button("Resume", god.pauseTransform, Gui, 0.6f));
        god.pauseButton2 = Inactive(Button("Retry", god.pauseTransform, Gui, -0.1f));
        god.pauseButton3 = Inactive(Button("Menu", god.pauseTransform, Gui, -0.8f));
        var menus = Add<InGameMenus>(Obj("InGameMenus"));
        menus.guiCamera = gui;
        god.menuGod = menus;
    }

    static void BuildMissions(GameGod god)
    {
        var holder = Obj("Missions", null, Gui, -1);
        var missions = Add<Missions>(holder);
        missions.thetitle = Text("MissionTitle", holder.transform, Gui, -1);
        missions.missionsPopup = Obj("MissionPopup", holder.transform, Gui, -2.2f);
        Anim(missions.missionsPopup, Clip("missionPop", 2f));
        missions.missionsPopText = Text("MissionPopText", missions.missionsPopup.transform, Gui, -2.2f);
        missions.achPopup = Obj("AchievementPopup", holder.transform, Gui, -2.6f);
        Anim(missions.achPopup, Clip("achPop", 2f));
        missions.achPopText = Text("AchievementPopText", missions.achPopup.transform, Gui, -2.6f);
        // Objectives 1 to 4 sit at y 1.3, 1.0, 0.7 and 0.4.
        missions.objectivesUI = Enumerable.Range(1, 4).Select(i => BuildObjective(god, i)).ToArray();
        god.missions = missions;
    }

    // A row of the pause menu: the objective's progress and its check mark.
    static Objective BuildObjective(GameGod god, int i)
    {
        // Needs god.pauseTransform, so BuildPauseMenu must run before BuildMissions.
        var row = Obj("Objective" + i, god.pauseTransform, Gui, 1.6f - 0.3f * i);
        var objective = Add<Objective>(row);
        objective.number = i;
        objective.progress = Text("ObjectiveText" + i, row.transform, Gui - 0.2f, row.transform.position.y);
        // The check mark's renderer starts disabled.
        objective.check = Art(Obj("ObjectiveCheck" + i, row.transform, Gui + 1.5f, row.transform.position.y, 0, 0.2f, 0.2f), enabled: false);
        return objective;
    }

    static Letter BuildLetter()
    {
        var letterObject = Obj("Letter", null, 0, 100, 0, 0.3f, 0.3f);
        Add<BoxCollider>(letterObject).isTrigger = true;
        var letter = Add<Letter>(letterObject);
        letter.myTransform = letterObject.transform;
        var art = Obj("LetterArt", letterObject.transform, 0, 100);
        Art(art);
        Anim(art, Clip("letterAnim", 1f), Clip("letterAnim2", 1f));
        letter.letext = Text("LetterText", art.transform, 0, 100);
        // The art and its text, handled together.
        letter.theGroup = new[] { art, letter.letext.gameObject };
        return letter;
    }

    // Player 1 on layer 29, player 2 on layer 30 (inactive until a co-op game wakes it), each
    // with a body, a collider and a GUI of its own.
    static Player BuildPlayer(int n, GameGod god)
    {
        // Player 1 starts at x 0 and player 2 at x -0.3, both at y 1.1.
        var g = Obj("Player" + n, null, 0.3f * (1 - n), 1.1f, 0, 0.3f, 0.3f, 0.3f);
        // Gives layer 29 for player 1 and layer 30 for player 2.
        g.layer = 28 + n;
        Art(g);
        Add<SphereCollider>(g);
        var body = Add<Rigidbody>(g);
        var player = Add<Player>(g);
        player.playerNumber = n;
        player.myTransform = g.transform;
        player.myRigidbody = body;
        player.heartsN = 3;
        var guiRoot = n == 1 ? god.player1GUI : god.player2GUI;
        float x = guiRoot.position.x;
        player.heartsText = Text("Hearts" + n, guiRoot, x, 2.2f);
        player.coinsText = Text("Coins" + n, guiRoot, x, 1.9f);
        player.chicksText = Text("Chicks" + n, guiRoot, x, 1.6f);
        player.tutArrow = Inactive(Obj("TutArrow" + n, null, 0.5f, 1.6f, -1, 0.3f, 0.3f));
        Art(player.tutArrow);
        // What the powers leave and carry: a mine on layer 22, weapons on layer 26 that reach
        // past the player.
        player.mine = Weapon("Mine" + n, 22);
        // Player 1 gets "Chickhammer1", "Car1" and "Blade1".
        player.weapons = new[] { "Chickhammer", "Car", "Blade" }.Select(w => Weapon(w + n, 26)).ToArray();
        // Player 2 is hidden only after its texts and weapons exist, and its GUI root is hidden
        // along with all its children.
        if (n == 2)
        {
            Inactive(g);
            guiRoot.gameObject.SetActiveRecursively(false);
        }
        return player;
    }

    static GameObject Weapon(string name, int layer)
    {
        // Kept inactive at y 100 with a kinematic body, so physics does not move it.
        var g = Inactive(Obj(name, null, 0, 100, 0, 0.6f, 0.6f, 0.6f));
        g.layer = layer;
        Art(g);
        Add<BoxCollider>(g);
        Add<Rigidbody>(g).isKinematic = true;
        return g;
    }

    // The supply crate: a parachuted ball (SoccerBall) carrying the help kit.
    static HelpKit BuildHelpKit(GameGod god)
    {
        var drop = Obj("ParachuteDrop", null, 5, 3);
        var ball = Obj("Parachute", null, 5, 3, 0, 0.4f, 0.4f, 0.4f);
        Add<SphereCollider>(ball);
        Add<Rigidbody>(ball);
        var art = Obj("ParachuteArt", ball.transform, 5, 3.3f);
        // The paraclose clip calls ParachuteFunction2 half a second in.
        Anim(ball, Clip("paraclose", 1f, (0.5f, "ParachuteFunction2")));
        var soccer = Add<SoccerBall>(ball);
        soccer.parachute = true;
        soccer.myAnimation = ball;
        soccer.parachuteRenderer = Art(art);
        soccer.parachuteDropObject = drop.transform;
        soccer.myAudioSource = Audio(ball);
        soccer.ballSound = new AudioClip { name = "ball" };
        // A child of the ball, so the kit falls with the parachute.
        var kitObject = Obj("HelpKit", ball.transform, 5, 3, 0, 0.4f, 0.4f, 0.4f);
        Add<SphereCollider>(kitObject).isTrigger = true;
        var kit = Add<HelpKit>(kitObject);
        kit.myBody = ball;
        kit.player1 = god.player1;
        kit.player2 = god.player2;
        kit.leftOverBox = Art(kitObject);
        kit.iconPop = Inactive(Obj("PowerIcon", null, 5, 3));
        Art(kit.iconPop);
        Anim(kit.iconPop, Clip("iconPop", 1f));
        // Six icon materials, in the order listed.
        kit.helpKitIcons = new[] { "magnet", "mines", "chickhammer", "car", "blade", "cologne" }.Select(Mat).ToArray();
        return kit;
    }

    // Six chicks and six hairs: the randomizers skip the last three picked.
    static void BuildChicks(GameGod god)
    {
        god.hairHolder = Obj("Hairs", null, 0, 100).transform;
        god.chickHairs = Enumerable.Range(0, 6).Select(i =>
        {
            // i % 3 cycles the names, so there are two hairs of each.
            var hair = Obj(new[] { "brunette", "blonde", "redhead" }[i % 3], god.hairHolder, 0, 100, 0, 0.2f, 0.1f);
            Art(hair);
            return hair.transform;
        }).ToArray();
        god.spaceChicks = Enumerable.Range(0, 6).Select(i =>
        {
            var chick = Inactive(Obj("Chick" + i, null, 0, 100, -0.2f, 0.3f, 0.3f, 0.3f));
            Art(chick);
            Add<SphereCollider>(chick).isTrigger = true;
            return Add<SpaceChick>(chick);
        }).ToArray();
    }

    static void BuildEnemies(GameGod god)
    {
        // Three UFOs, inactive at x -10.
        god.enemyUFOs = Enumerable.Range(0, 3).Select(i =>
        {
            var ufo = Inactive(Obj("EnemyUFO" + i, null, -10, 0, 0, 0.6f, 0.3f));
            Art(ufo);
            var enemy = Add<EnemyUFO>(ufo);
            enemy.laser = BuildLaser(ufo.transform);
            return enemy;
        }).ToArray();
        var bazooka = Inactive(Obj("BazookaUFO", null, -10, 0, 0, 0.8f, 0.4f));
        Art(bazooka);
        god.enemyBazookaUFO = Add<EnemyUFO>(bazooka);
        // Points to its own object.
        god.enemyBazookaUFO.prefabGameObject = bazooka;
        god.enemyBazookaUFO.laser = BuildLaser(bazooka.transform);
    }

    // The UFO's beam: a line of its own, so hiding it leaves the UFO's art alone.
    static Laser BuildLaser(Transform ufo)
    {
        // A child of the UFO, placed at the UFO's position.
        var g = Obj("Laser", ufo, ufo.position.x, ufo.position.y);
        var laser = Add<Laser>(g);
        laser.line = Add<LineRenderer>(g);
        laser.line.enabled = false;
        return laser;
    }

    // The one layout every section has for now: planetoids on layer 18, three chick spots on
    // their tops, the chicks' ship and a spaceship (the section end is the coin section's). Props go here.
    static Section BuildSection(string name)
    {
        var root = Obj(name);
        var section = Add<Section>(root);
        (float x, float y, float size)[] planets = { (0, -0.3f, 1.6f), (3, 0.4f, 1.2f), (6, -0.4f, 1.8f), (9.5f, 0.3f, 1.4f), (13, -0.2f, 2f) };
        section.myPlanetoids = planets.Select((p, i) => BuildPlanetoid(root.transform, i, p.x, p.y, p.size)).ToArray();
        // Spots sit on planetoids 1 to 3, 0.15 above their tops. Planetoid 1 at (3, 0.4, 1.2)
        // gives y 0.4 + 0.6 + 0.15 = 1.15.
        section.chickSpots = new[] { 1, 2, 3 }.Select(i => Obj("ChickSpot" + i, root.transform, planets[i].x, planets[i].y + planets[i].size / 2 + 0.15f, -0.2f).transform).ToArray();
        section.letterSpot = Obj("LetterSpot", root.transform, 4.5f, 1.2f).transform;
        // Sits on planetoid 4: -0.2 + 1 + 0.3 = 1.1.
        section.planetChick = BuildPlanetChick(root.transform, planets[4].x, planets[4].y + planets[4].size / 2 + 0.3f);
        BuildSpaceShip(root.transform, 16.5f, 0);
        // BuildSectionEnemies reads the Section component added above, so this must come after it.
        BuildProps(root.transform);
        // The small test section, out of the random pool: it puts the players at its start and
        // adds the orbit tester.
        if (name == "Section 31")
        {
            Add<SmallSection>(root);
            Add<TestSectionScript>(root);
        }
        return section;
    }

    static Planetoid BuildPlanetoid(Transform parent, int i, float x, float y, float size)
    {
        var g = Obj("Planetoid" + i, parent, x, y, 0, size, size, size);
        g.layer = PlanetLayer;
        Add<SphereCollider>(g);
        // Skins alternate by index: rock, ice, rock, ice, rock.
        Add<MeshRenderer>(g).sharedMaterial = PlanetSkins[i % PlanetSkins.Length];
        return Add<Planetoid>(g);
    }

    static PlanetChick BuildPlanetChick(Transform parent, float x, float y)
    {
        var g = Obj("ChicksShip", parent, x, y, -0.1f, 0.6f, 0.6f, 0.6f);
        Art(g);
        Add<BoxCollider>(g).isTrigger = true;
        var ship = Add<PlanetChick>(g);
        ship.waitingText = Text("ChicksWaiting", g.transform, x, y + 0.5f);
        return ship;
    }

    static SpaceShip BuildSpaceShip(Transform parent, float x, float y, int skin = 1)
    {
        // Skin 1 keeps the plain name "Spaceship", and other skins get the number appended.
        var g = Obj(skin == 1 ? "Spaceship" : "Spaceship" + skin, parent, x, y, 0, 0.8f, 0.4f, 0.4f);
        Anim(g, Clip("spaceship" + skin, 1f));
        Add<BoxCollider>(g).isTrigger = true;
        var ship = Add<SpaceShip>(g);
        ship.myGameObject = g;
        ship.myTransform = g.transform;
        ship.myParticles = Add<ParticleSystem>(g);
        ship.blackMaterial = Mat("black");
        ship.spaceShipParts = new[] { Art(g), Art(Obj("SpaceshipWing", g.transform, x, y + 0.2f, 0, 0.4f, 0.1f)) };
        // The tutorial sign's renderer starts disabled.
        ship.tutorialSign = Art(Obj("TutorialSign", g.transform, x, y + 0.6f), enabled: false);
        return ship;
    }
}
