using UnityEngine;

// "orbitSectionTester": the test scene TestSectionScript adds, where the mouse drags objects
// and a ball moves with W, A, S and D.
public static partial class Scenes
{
    static void OrbitSectionTester()
    {
        var cam = Obj("TesterCamera", null, -40, 0, -10);
        Add<Camera>(cam).orthographicSize = 2.5f;
        Add<drag>(cam);
        var rock = Obj("Rock", null, -41, 0, 0, 0.5f, 0.5f, 0.5f);
        Art(rock);
        Add<SphereCollider>(rock);
        Add<Rigidbody>(rock);
        var ball = Obj("PlayerBall", null, -39, 0, 0, 0.4f, 0.4f, 0.4f);
        Art(ball);
        Add<PlayerBall>(ball);
    }
}
