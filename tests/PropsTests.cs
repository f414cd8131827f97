/*
 * Exercises the creatures and props of scene 2 by moving named objects with host commands, setting
 * velocities by hand and letting frames pass, then checks positions, animations, audio, meshes and
 * kill counts. Run creates the seeded host on first use and after that only executes lines. Tests
 * load scene 2, some of them with saved section values that choose which section is built, and
 * each ends by asserting that Engine.Errors is empty.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class PropsTests : GameTest
{
    Host host;
    GameGod God => GameGod.instance;
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Invariant culture keeps a dot as the decimal separator so the move command parses both
    /// numbers under any locale.
    /// </summary>
    static string At(float x, float y) => x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture);

    void Run(params string[] lines)
    {
        if (host == null) { host = new Host(new[] { "--prefs", PrefsFile, "--seed", "3" }); Engine.Quiet = true; }
        foreach (var line in lines) host.Execute(line);
    }

    [Fact]
    public void CreaturesWalkWhileSeenAndDieOfFastHitsCountingKills()
    {
        // Early sections: the plain walker becomes the "Walker" resource, the hard slime goes.
        Run("set tutorial 1", "load 2", "frames 10");
        // The original walker and hard slime are gone by name, and a clone takes the walker's
        // place under the section.
        Assert.Null(Find("Walker"));
        Assert.Null(Find("HardSlime"));
        Assert.Equal(God.section.transform, Find("Walker(Clone)").transform.parent);
        var minhoca = Find("Minhoca").transform;
        var planet = minhoca.parent;
        // Moving its planet near the player brings the caterpillar into view, so it walks while
        // keeping its distance from the planet's centre to one decimal.
        Run("move Planetoid3 1.8 1.2", "frames 5");
        var start = minhoca.position;
        float radius = (start - planet.position).magnitude;
        Run("frames 60");
        Assert.True((minhoca.position - start).magnitude > 0.1f);
        Assert.Equal(radius, (minhoca.position - planet.position).magnitude, 1);
        // Once moved far away it still moves between frames 200 and 300, then stops: after 800
        // frames its local position holds and its animation is off.
        Run("move Planetoid3 40 0", "frames 200");
        var local = minhoca.localPosition;
        Run("frames 100");
        Assert.NotEqual(local, minhoca.localPosition);
        Run("frames 600");
        local = minhoca.localPosition;
        Run("frames 60");
        Assert.Equal(local, minhoca.localPosition);
        Assert.False(minhoca.Find("MinhocaArt").animation.isPlaying);

        // From section 5 on: an asteroid thrown at the walker kills it, a rock bursts the slime.
        Run("set SP_Section 6", "set SP_specificSection 2", "set bloodMoney 1", "load 2", "frames 10", "move Planetoid2 2 -1.2", "frames 5");
        // Moving Planetoid2 puts its walker at a known place near the player.
        var walker = Find("Walker").transform.position;
        // The asteroid starts 0.6 to the right of the walker and is thrown left at 3 units a
        // second, a fast hit.
        Run("move a " + At(walker.x + 0.6f, walker.y), "frames 1");
        Find("a").rigidbody.velocity = new Vector3(-3, 0, 0);
        Run("frames 10");
        Assert.Null(Find("Walker"));
        Assert.Equal(1, God.killCounter.myKills);
        // The kill starts the liquid particles and puts the pow graphic within 0.2 of the walker's
        // x.
        Assert.True(God.liquidParticles.isPlaying);
        Assert.InRange(God.powT.position.x - walker.x, -0.2f, 0.2f);
        Assert.True(God.powG.animation.isPlaying);

        var slime = Find("Slime");
        // The rock starts 0.5 to the right of the slime and is thrown left the same way; the slime
        // plays its splat clip and is inactive within 120 frames.
        Run("move Slime 1 1.6", "move b 1.5 1.6", "frames 1");
        Find("b").rigidbody.velocity = new Vector3(-3, 0, 0);
        Run("frames 10");
        Assert.True(slime.audio.isPlaying);
        Assert.Equal("splat", slime.audio.clip.name);
        Run("frames 120");
        Assert.False(slime.active);
        Assert.Equal(2, God.killCounter.myKills);
        // A touch by a player's weapon (layer 26) kills wherever it is.
        God.player1.weapons[2].active = true;
        // Blade1 is moved onto the caterpillar's current position, wherever that is.
        var worm = Find("Minhoca").transform.position;
        Run("move Blade1 " + At(worm.x, worm.y), "frames 2");
        Assert.Null(Find("Minhoca"));
        Assert.Equal(3, God.killCounter.myKills);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LandingOnAnAsteroidPushesItOntoAWalkerAndTheKillCounts()
    {
        // Objective: kills with an asteroid.
        Run("set currentMission_Obj1 4", "set currentMission_Obj1_Var2 1", "set currentMission_Obj1_goal 5",
            "set tutorial 1", "set SP_Section 6", "set SP_specificSection 2", "set SP_player1Hearts 1", "load 2", "frames 30",
            "move HardSlime 40 0");
        // Moving HardSlime to 40, 0 keeps it out of the way, so only the walker can die.
        var a = Find("a").transform.position;
        // The player is placed 0.35 from the asteroid on the side away from the walker, so landing
        // on it pushes it toward the walker.
        var away = (a - Find("Walker").transform.position).normalized * 0.35f;
        Run("move Player1 " + At(a.x + away.x, a.y + away.y));
        // A destroyed object tests false, so the loop ends as soon as the walker is gone, or after
        // 300 frames.
        for (int i = 0; i < 300 && Find("Walker"); i++) Run("frames 1");
        Assert.Null(Find("Walker"));
        // One kill counts toward the goal of 5.
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission_Obj1_numberOf"));
        // The run's end shows the kill.
        Run("move Player1 " + At(0, God.levelLimit[1].position.y));
        // With one heart, dropping to the lower limit ends the run; the loop waits up to 600
        // frames for the results' kill line.
        for (int i = 0; i < 600 && !Engine.History.Contains("[text] BadGuysDead: 1"); i++) Run("frames 1");
        Assert.Contains("[text] BadGuysDead: 1", Engine.History);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShopWrongPlanetCameraPointAndPurpleZoneAnswerThePlayer()
    {
        Run("load 2", "frames 30");
        // Without tutorial set, the loaded section is the tutorial.
        Assert.Equal("Tutorial", God.section.name);
        var p1 = God.player1.transform;
        var prompt = Find("TapToEnter").renderer;
        var cam = God.theCamera;
        float x0 = cam.position.x;
        // Seen ahead of the player, the point draws the camera halfway to it.
        Run("move TriggerPoint " + At(x0 + 3, 0.5f), "frames 60");
        // With the point 3 ahead, the camera moves about 1.5 (1.3 to 1.7) while the player stays
        // less than 1 ahead.
        Assert.InRange(cam.position.x, x0 + 1.3f, x0 + 1.7f);
        Assert.True(p1.position.x < x0 + 1);
        // With the shop trigger on the player, the enter prompt shows and tutorial physics is on;
        // a press and release then logs the entry line.
        Run("move ShopTrigger " + At(p1.position.x, p1.position.y), "frames 2");
        Assert.True(prompt.enabled);
        Assert.True(God.player1.tutorialPhysics);
        Run("press 480 320", "release 480 320");
        Assert.Contains("[log] entrou", Engine.History);
        // Moving the trigger away hides the prompt.
        Run("move ShopTrigger 6 1.4", "frames 2");
        Assert.False(prompt.enabled);

        Run("move WrongPlanet " + At(p1.position.x, p1.position.y), "frames 2");
        // The wrong planet sends the player back to 3, 1.3, within 0.1.
        Assert.True((p1.position - new Vector3(3, 1.3f, p1.position.z)).magnitude < 0.1f);

        // A deep section's purple zone tints space from the next frames on.
        Run("set tutorial 1", "set SP_Section 6", "set SP_specificSection 20", "load 2", "frames 10");
        // The nebula material is read after the load, and its colour before the zone is the
        // baseline.
        var nebula = God.nebulaParallaxRenderer.material;
        var before = nebula.color;
        Run("frames 30");
        // Without the zone, red and green stay the same over 30 frames.
        Assert.Equal((before.r, before.g), (nebula.color.r, nebula.color.g));
        Run("move PurpleZone " + At(God.player1.transform.position.x, 0), "frames 30");
        Assert.True(nebula.color.r > before.r && nebula.color.g > before.g);
        // The tint eases toward purple and does not pile up beyond it.
        Assert.True(nebula.color.r < before.r + God.spaceColors[3].r);

        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BallFallsInTheFieldBouncesOffWhatHitsItFollowsAndSleepsUnseen()
    {
        Run("set tutorial 1", "load 2", "frames 10", "move Ball 1.5 1.8", "frames 30");
        var ball = Find("Ball").rigidbody;
        var soccer = ball.GetComponent<SoccerBall>();
        // The field pulls it down, no faster than its limit.
        Assert.InRange(ball.velocity.y, -0.8f, -0.5f);
        var p1 = God.player1.transform.position;
        // Placed 0.2 to the right of and 0.1 above the player, the ball is pushed right at 0.6 to
        // 0.8.
        Run("move Ball " + At(p1.x + 0.2f, p1.y + 0.1f), "frames 2");
        // Kicked away from the player, held to its limit.
        Assert.InRange(ball.velocity.x, 0.6f, 0.8f);
        // Set to follow the section's start, it turns back left.
        float x = ball.transform.position.x;
        // follow and followWho are set directly on the SoccerBall, and 90 frames are enough for it
        // to turn toward the section's start.
        soccer.follow = true;
        soccer.followWho = God.sectionStart;
        Run("frames 90");
        Assert.True(ball.transform.position.x < x && ball.velocity.x < 0);
        // Far off-screen the ball turns kinematic; back in view, physics resumes on the next
        // frame.
        Run("move Ball 40 0", "frames 1");
        Assert.True(ball.isKinematic);
        Run("move Ball 1 1.8", "frames 1");
        Assert.False(ball.isKinematic);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShadowsFollowAwayFromTheSunAndTheLampLightsAroundTheCrate()
    {
        Run("set tutorial 1", "load 2", "frames 20");
        var p1 = God.player1.transform;
        // Shadow0 is the slot whose position is checked against the player's in x and y.
        var slot = Find("Shadow0").transform;
        var renderer = slot.GetComponent<SkinnedMeshRenderer>();
        var bones = renderer.bones;
        var sun = Find("Sun").transform.position;
        Run("frames 30");
        // The z difference is subtracted out, so only x and y have to match within 0.01.
        Assert.True((slot.position - p1.position - new Vector3(0, 0, slot.position.z - p1.position.z)).magnitude < 0.01f);
        var away = bones[2].position - bones[0].position;
        var fromSun = bones[0].position - sun;
        // A positive dot product of the bone 0 to bone 2 direction with the sun to bone 0
        // direction means the shadow stretches away from the sun.
        Assert.True(away.x * fromSun.x + away.y * fromSun.y > 0);
        // Leaving the section keeps the player's shadow; quitting (NukeFinal) stops them all.
        God.shadowGod.Nuke();
        Assert.True(renderer.enabled);
        God.shadowGod.NukeFinal();
        Run("frames 30");
        // After NukeFinal the slot no longer follows, so after 30 frames it is more than 0.1 from
        // the player.
        Assert.True((slot.position - p1.position - new Vector3(0, 0, slot.position.z - p1.position.z)).magnitude > 0.1f);

        // The lamp's rays stop at the crate and reach 3 where nothing is.
        Run("set SP_Section 6", "set SP_specificSection 2", "load 2", "frames 5");
        // Vertex magnitudes are taken as ray lengths: rays toward the crate end between 0.5 and 1,
        // and an open ray reaches 3 to two decimals.
        var fan = Find("LightFan").GetComponent<MeshFilter>().mesh.vertices;
        Assert.Equal(129, fan.Length);
        Assert.InRange(fan[44].magnitude, 0.5f, 1f);
        // Ray 39, the crate's edge just before the probed ray 40, stops at it too.
        Assert.InRange(fan[39].magnitude, 0.5f, 1f);
        Assert.Equal(3, fan[96].magnitude, 2);
        var shadow = Find("CrateShadow").GetComponent<MeshFilter>().mesh;
        var before = shadow.vertices;
        // The crate's shadow has 4 vertices and two triangles (6 indices); moving the lamp changes
        // those vertices within one frame.
        Assert.Equal((4, 6), (before.Length, shadow.triangles.Length));
        Run("move Lamp 4.5 -0.8", "frames 1");
        Assert.NotEqual(before, shadow.vertices);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TutorialLayersShiftGuiFitsTheScreenAndUfoBeamsReachTheirTarget()
    {
        // The 1136 width applies only during the load and goes back to 960 even if the load
        // throws, so later tests see the default.
        Screen.width = 1136;
        try { Run("load 2", "frames 60"); }
        finally { Screen.width = 960; }
        // Backdrop example: with the camera at 10 it sits at 6 - 4 × 0.3 = 4.8. Hint: 2.5 × 1136 /
        // 640 = 4.4375, so it sits 0.6875 further out than the 3.75 it gets at 960 wide.
        float cam = God.theCamera.position.x;
        // Layers slide away from the camera: the backdrop by 0.3 of the gap, the globe by 0.05, turning.
        Assert.Equal(6 - (cam - 6) * 0.3f, Find("TutorialBackdrop").transform.position.x, 1);
        var globe = Find("TutorialGlobe").transform;
        Assert.Equal(8 - (cam - 8) * 0.05f, globe.position.x, 1);
        // The globe's yaw is 180 plus 9 degrees for each unit the camera is ahead of it, give or
        // take 2.
        Assert.InRange(globe.eulerAngles.y, 180 + (cam - globe.position.x) * 9 - 2, 180 + (cam - globe.position.x) * 9 + 2);
        // A wider screen than 3:2 moves the hint outward by the extra width.
        Assert.Equal(Scenes.Gui + 3.2f + 2.5f * 1136 / 640 - 3.75f, Find("TutorialHint").transform.position.x, 3);

        var ufo = God.enemyUFOs[0].gameObject;
        // The first UFO and its children are switched on, with one frame to start before its laser
        // is fired at the player's position.
        ufo.SetActiveRecursively(true);
        Run("frames 1");
        var laser = ufo.transform.Find("Laser").GetComponent<Laser>();
        var target = God.player1.transform.position;
        laser.Run(target);
        Assert.True(laser.line.enabled);
        Assert.Equal(laser.transform.position, laser.line.positions[0]);
        // The beam runs from the laser to the target, with z taken from the laser so the line
        // stays in one plane.
        Assert.Equal(new Vector3(target.x, target.y, laser.transform.position.z), laser.line.positions[1]);
        laser.Stop();
        Assert.False(laser.line.enabled);
        Assert.Empty(Engine.Errors);
    }
}
