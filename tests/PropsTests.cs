using System.Globalization;
using UnityEngine;
using Xunit;

public class PropsTests : GameTest
{
    Host host;
    GameGod God => GameGod.instance;
    static GameObject Find(string name) => GameObject.Find(name);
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
        Assert.Null(Find("Walker"));
        Assert.Null(Find("HardSlime"));
        Assert.Equal(God.section.transform, Find("Walker(Clone)").transform.parent);
        var minhoca = Find("Minhoca").transform;
        var planet = minhoca.parent;
        Run("move Planetoid3 1.8 1.2", "frames 5");
        var start = minhoca.position;
        float radius = (start - planet.position).magnitude;
        Run("frames 60");
        Assert.True((minhoca.position - start).magnitude > 0.1f);
        Assert.Equal(radius, (minhoca.position - planet.position).magnitude, 1);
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
        var walker = Find("Walker").transform.position;
        Run("move a " + At(walker.x + 0.6f, walker.y), "frames 1");
        Find("a").rigidbody.velocity = new Vector3(-3, 0, 0);
        Run("frames 10");
        Assert.Null(Find("Walker"));
        Assert.Equal(1, God.killCounter.myKills);
        Assert.True(God.liquidParticles.isPlaying);
        Assert.InRange(God.powT.position.x - walker.x, -0.2f, 0.2f);
        Assert.True(God.powG.animation.isPlaying);

        var slime = Find("Slime");
        Run("move Slime 1 1.6", "move b 1.5 1.6", "frames 1");
        Find("b").rigidbody.velocity = new Vector3(-3, 0, 0);
        Run("frames 10");
        Assert.True(slime.audio.isPlaying);
        Run("frames 120");
        Assert.False(slime.active);
        Assert.Equal(2, God.killCounter.myKills);
        Assert.Empty(Engine.Errors);
    }
}
