/*
 * Checks that scenery keeps moving and that decor follows the tile it rests on. Each fact starts
 * with Play.Game, records transforms and then advances time with Play.Do before comparing. The
 * second fact also depends on the player's scripted path to reach the tile that the Elephant names
 * as its dependency.
 */
using UnityEngine;
using Xunit;

/// <summary>J20-J21: scenery motion and the decor that rests on tiles.</summary>
public class SceneryTests
{
    [Fact]
    public void CloudsWaterFoamPortalsAndAnimationsMove()
    {
        Play.Game();
        Transform cloud = Play.Obj("Cloud").transform, water = Play.Obj("Water").transform, foam = Play.Obj("Foam").transform;
        Transform portal8 = Play.Obj("Portail").transform, portal60 = Play.Obj("Portail60").transform;
        float z = cloud.position.z;
        Quaternion sway = water.rotation, spin = foam.rotation;
        Play.Do("wait 0.5");
        // The cloud drifts toward negative z but must not pass −40 within half a second.
        Assert.True(cloud.position.z < z && cloud.position.z > -40);
        Assert.NotEqual(sway, water.rotation);
        Assert.NotEqual(spin, foam.rotation);
        // The two portals' rotation y components must be equal and opposite to four places, so
        // they turn in opposite directions, and they must not be zero.
        Assert.Equal(portal8.rotation.y, -portal60.rotation.y, 4);
        Assert.NotEqual(0f, portal8.rotation.y);
        Assert.Equal(1f, Play.Obj("Bird").transform.position.y);
        Assert.True(Play.Obj("Bird").animation.isPlaying);
        Play.Do("wait 1");
        Assert.True(Play.Obj("Bird").animation.isPlaying);
    }

    [Fact]
    public void DecorGoesWithItsTileAndThePlayerPassesThroughNoCollision()
    {
        Play.Game();
        Play.Do("move Player 0 1 26", "move Player 5 1 26", "move Player 5 1 11", "move Player -5 1 11", "move Player -1 3 11", "move Player -1 1.9 11");
        // At y 1.9 the player is not grounded, so nothing was stood on while passing through the
        // decor.
        Assert.False(Play.Get<CharacterController>("Player").isGrounded);
        Assert.Same(Play.Tile(5, 11), Play.Get<ElephantDisappears>("Elephant").dependency);
        // The decor outlives its tile's stages for 55 s and is gone within 10 s after that.
        Play.Do("wait 55");
        Assert.True(Play.Obj("Elephant").active && Play.Obj("Stone").active);
        Play.Do("wait 10");
        Assert.False(Play.Obj("Elephant").active);
        Assert.False(Play.Obj("Stone").active);
    }
}
