using System.Linq;
using UnityEngine;

// What lives in a section besides its planetoids: creatures, the ball, asteroids, a lamp with a
// shadowed crate, enemies in odd sections; the tutorial's parallax, shop, wrong planet and camera
// point; the pow.
public static partial class Scenes
{
    static void BuildProps(Transform root)
    {
        if (root.name == "Tutorial")
        {
            BuildTutorialProps(root);
            return;
        }
        // On planetoid 2 (6, -0.4) and 3 (9.5, 0.3), just above their surfaces.
        BuildWalker(root, "Walker", 6.3f, 0.65f, false);
        BuildWalker(root, "Minhoca", 9.2f, 1.08f, true);
        BuildSlime(root, "Slime", 12.4f, 0.7f, false);
        BuildSlime(root, "HardSlime", 5.5f, 0.45f, true);
        var ball = Rock("Ball", root, 1.5f, 1.6f, 0.3f, 0);
        var soccer = Add<SoccerBall>(ball);
        soccer.myAudioSource = Audio(ball);
        soccer.ballSound = new AudioClip { name = "ball" };
        Rock("a", root, 7.8f, 1.9f, 0.35f, PlanetLayer);
        Rock("b", root, 11.2f, -1.8f, 0.4f, PlanetLayer);
        BuildLamp(root, 4.5f, -1.4f);
        int.TryParse(root.name.Replace("Section ", ""), out int n);
        BuildSectionEnemies(root, n);
        if (n >= 20)
        {
            // Deep sections turn space purple on the way out.
            var purple = Obj("PurpleZone", root, 17.5f, 0, 0, 0.5f, 10);
            Add<BoxCollider>(purple).isTrigger = true;
            Add<SectionEnd>(purple).changeColor = true;
        }
    }

    // Odd sections hold enemies, by n % 6: 1 a rock octopus below the gap between planetoids 3
    // and 4, 3 a sharkshooter above it, 5 a bombship above it and the octopus below, beyond its
    // bombs' range: a rocket dodged between them hits the ship. No shot reaches the purple zone.
    static void BuildSectionEnemies(Transform root, int n)
    {
        var section = root.GetComponent<Section>();
        if (n % 6 == 1 || n % 6 == 5)
            section.bazookas = new EnemyUFO[] { Enemy("RockOctopus", root, 3, 10.5f, -1.9f, "Rocket", 2) };
        if (n % 6 == 3)
            section.pirates = new EnemyUFO[] { Enemy("Sharkshooter", root, 5, 11.3f, 1.8f, "SharkShot", 2.5f) };
        if (n % 6 == 5)
            section.bombships = new EnemyUFO[] { Enemy("Bombship", root, 8, 11.2f, 1.5f, "Bomb", 1.2f) };
    }

    // The bombship is round and on the planetoids' layer, to be run around. Each enemy fires copies
    // of an inactive shot kept in the section.
    static SectionEnemy Enemy(string name, Transform root, int kind, float x, float y, string shotName, float speed)
    {
        bool ship = kind == 8;
        float size = ship ? 0.7f : 0.3f;
        var g = Obj(name, root, x, y, ship ? 0 : -0.1f, size, size, size);
        g.layer = ship ? PlanetLayer : EnemyLayer;
        Art(g);
        if (ship) Add<SphereCollider>(g);
        else Add<BoxCollider>(g);
        var enemy = Add<SectionEnemy>(g);
        enemy.kind = kind;
        var shot = Inactive(Obj(shotName, root, x, y, 0, 0.12f, 0.12f, 0.12f));
        shot.layer = EnemyLayer;
        Art(shot);
        Add<SphereCollider>(shot).isTrigger = true;
        Add<Rigidbody>(shot);
        enemy.shot = Add<EnemyShot>(shot);
        enemy.shot.speed = speed;
        return enemy;
    }

    // A body that sleeps off screen: the ball and the asteroids "a" and "b".
    static GameObject Rock(string name, Transform root, float x, float y, float size, int layer)
    {
        var g = Obj(name, root, x, y, 0, size, size, size);
        g.layer = layer;
        Art(g);
        Add<SphereCollider>(g);
        Add<SleepWhenDisappears>(g).thisRigidbody = Add<Rigidbody>(g);
        return g;
    }

    static void BuildWalker(Transform root, string name, float x, float y, bool minhoca)
    {
        var g = Obj(name, root, x, y, -0.1f, 0.25f, 0.25f, 0.25f);
        g.layer = EnemyLayer;
        Art(g);
        Add<BoxCollider>(g);
        var art = Obj(name + "Art", g.transform, x, y, -0.1f);
        var clip = Clip(minhoca ? "Take 001" : "walker", 1f);
        clip.wrapMode = WrapMode.Loop;
        Anim(art, clip);
        var walker = Add<Walker>(g);
        walker.minhoca = minhoca;
        walker.myAnimation = art;
    }

    static void BuildSlime(Transform root, string name, float x, float y, bool hardMode)
    {
        var g = Obj(name, root, x, y, -0.1f, 0.25f, 0.25f, 0.25f);
        g.layer = EnemyLayer;
        Art(g);
        Add<BoxCollider>(g);
        Anim(g, Clip("idle", 1f), Clip("explode", 1f, (0.05f, "PlaySound"), (0.9f, "Die")));
        var sound = Add<SoundPlayer>(g);
        sound.myAudioSource = Audio(g);
        sound.mySound = new AudioClip { name = "splat" };
        var slime = Add<Slimey>(g);
        slime.myTransform = g.transform;
        slime.myGameObject = g;
        slime.hardMode = hardMode;
        slime.fakeParent = Obj(name + "Holder", root).transform;
    }

    // A lamp whose light fan stops at colliders, and a crate that throws a shadow from it.
    static void BuildLamp(Transform root, float x, float y)
    {
        var lamp = Obj("Lamp", root, x, y);
        var fan = Obj("LightFan", lamp.transform, x, y);
        Add<MeshFilter>(fan);
        Art(fan);
        var light = Add<VolumetricLighs2D>(lamp);
        light.lightmeshholder = fan;
        light.physicsPos = lamp.transform;
        var crate = Obj("Crate", root, x + 0.8f, y - 0.5f, 0, 0.3f, 0.3f, 0.3f);
        Art(crate);
        Add<BoxCollider>(crate);
        var shadow = Obj("CrateShadow", crate.transform, x + 0.8f, y - 0.5f, 0.1f);
        Add<MeshFilter>(shadow);
        Art(shadow);
        var caster = Add<shadow2D>(shadow);
        caster.pointLight = lamp.transform;
        caster.shadowLength = 3;
        caster.shadowColor = new Color(0, 0, 0, 0.5f);
        (float dx, float dy)[] corners = { (-1, -1), (1, -1), (1, 1), (-1, 1) };
        caster.cornerPoint = corners.Select(c => Obj("Corner", crate.transform, x + 0.8f + c.dx * 0.15f, y - 0.5f + c.dy * 0.15f).transform).ToArray();
    }

    static void BuildTutorialProps(Transform root)
    {
        var far = Obj("TutorialBackdrop", root, 6, 0, 8, 20, 6);
        Art(far);
        Add<TutorialParallax>(far);
        var globe = Obj("TutorialGlobe", root, 8, 1.8f, 4, 1, 1, 1);
        Art(globe);
        Add<TutorialParallax>(globe).worldObject = true;

        var shop = Obj("ShopTrigger", root, 6, 1.4f, 0, 0.6f, 0.6f, 1);
        Add<BoxCollider>(shop).isTrigger = true;
        var trigger = Add<ShopTrigger>(shop);
        trigger.tutorialPhysics = true;
        trigger.tapToEnter = Art(Obj("TapToEnter", shop.transform, 6, 2), enabled: false);

        // Below the gap between planetoids 1 and 2: a fall there starts again on planetoid 1.
        var wrong = Obj("WrongPlanet", root, 4.5f, -2.2f, 0, 2, 0.6f, 1);
        Add<BoxCollider>(wrong).isTrigger = true;
        var back = Add<WrongPlanetTrigger>(wrong);
        back.re = Obj("Respawn", root, 3, 1.3f).transform;
        back.anim = Obj("WrongPlanetSign", root, 4.5f, -1.6f);
        Art(back.anim);
        Anim(back.anim, Clip("wrongPlanet", 1f));

        var point = Obj("TriggerPoint", root, 12, 0.5f, 0, 0.2f, 0.2f);
        Art(point);
        Add<TriggerPoint>(point);

        var hint = Obj("TutorialHint", root, Gui + 3.2f, -2, 0, 0.5f, 0.5f);
        Art(hint);
        Add<SecondaryAdjustableGUI>(hint);
    }

    // The pow a kill shows.
    static void BuildGameProps(GameGod god)
    {
        god.powG.active = true;
        Anim(god.powG, Clip("pow", 0.5f));
    }
}
