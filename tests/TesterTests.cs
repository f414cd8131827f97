/*
 * Loads the orbitSectionTester scene, drags Rock with the mouse, holds D and then W, and checks
 * where the rock and PlayerBall end up. After the drag, Rock sits at the release point and is no
 * longer kinematic. The ball's position is compared to three decimal places.
 */
using UnityEngine;
using Xunit;

public class TesterTests : GameTest
{
    [Fact]
    public void MouseDragsAnObjectAndHeldKeysMoveTheBall()
    {
        var host = new Host(new[] { "--prefs", PrefsFile });
        Engine.Quiet = true;
        host.Execute("load orbitSectionTester");
        host.Execute("frames 2");
        host.Execute("press Rock");
        host.Execute("release 720 480");
        host.Execute("key D 10");
        host.Execute("key W 5");

        var rock = GameObject.Find("Rock").transform.position;
        Assert.Equal(-38.125f, rock.x, 3);
        Assert.Equal(1.25f, rock.y, 3);
        Assert.False(GameObject.Find("Rock").rigidbody.isKinematic);
        var ball = GameObject.Find("PlayerBall").transform.position;
        Assert.Equal(-37f, ball.x, 3);
        Assert.Equal(1f, ball.z, 3);
    }
}
