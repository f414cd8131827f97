using UnityEngine;

// "CoinSection 0" to "CoinSection 24": the stretch the spaceship flies through between two
// sections, with a wave of coins, a few hearts and the section end at the far side.
public static partial class Scenes
{
    static partial void RegisterCoinSections()
    {
        for (int n = 0; n <= 24; n++)
        {
            int k = n;
            Engine.RegisterScene("CoinSection " + k, InWorld(() => BuildCoinSection(k)));
        }
    }

    static void BuildCoinSection(int n)
    {
        var root = Obj("CoinSection " + n);
        // Each one waves differently; the ship comes in from the section's ship at x 16.5.
        for (int i = 0; i < 30; i++)
            Pickup("Coin", root.transform, 24 + i * 0.8f, Mathf.Sin(i * (0.15f + n * 0.005f) + n) * 0.8f);
        for (int i = 0; i < 3; i++)
            Pickup("Heart", root.transform, 30 + i * 8, (i - 1) * 0.8f);
        var end = Obj("SectionEnd", root.transform, 52, 0, 0, 0.5f, 40);
        Add<BoxCollider>(end).isTrigger = true;
        Add<SectionEnd>(end);
    }

    static void Pickup(string name, Transform parent, float x, float y)
    {
        var g = Obj(name, parent, x, y, 0, 0.25f, 0.25f, 0.25f);
        Art(g);
        Add<SphereCollider>(g).isTrigger = true;
    }
}
