/*
 * Checks how infection spreads from the player, tiles, spheres, virus carriers and trees. Each
 * fact starts with Play.Game or Play.Level and passes a fixed script of move, wait and send
 * commands to Play.Do. It then reads the scene state those commands leave behind, so each
 * assertion depends on the time and positions built up by the steps before it. Infection shows up
 * in four places: a tile's Touched component (whether it is present or enabled), material names
 * made of DefaultRed plus a stage number, counts of active clones, and the health and motor values
 * on CameraGeneral and vp_FPSController.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J5-J11: the player, the tiles, the spheres, the virus carriers and the trees.</summary>
public class InfectionTests
{
    /// <summary>
    /// Matches on the exact name and counts only objects that are active in the hierarchy, so a
    /// deactivated clone no longer adds to the count.
    /// </summary>
    static int Count(string name) { return Engine.Objects.Count(g => g.name == name && g.activeInHierarchy); }

    /// <summary>
    /// Reads the enabled flag rather than the mere presence of Touched, so a tile that only has the
    /// component added (as in the carrier fact) reads as not infected here.
    /// </summary>
    static bool Infected(float x, float z) { return Play.Tile(x, z).GetComponent<Touched>().enabled; }

    [Fact]
    public void PlayerInfectsTilesAndTreesOnContact()
    {
        Play.Game();
        vp_FPSController controller = Play.Get<vp_FPSController>("Player");
        Play.Do("move Player 0 1 26");
        Assert.True(Infected(1, 27) && Infected(-1, 27));
        Assert.Equal("DefaultRed", Play.Tile(1, 27).renderer.material.name);
        // The first GetComponent works as a null check through UnityEngine.Object's bool
        // conversion, so tiles without Touched are skipped. The two contact tiles checked above
        // are then subtracted from the count.
        int tiles = Engine.Objects.Count(g => g.name == "SquareTile" && g.GetComponent<Touched>() && g.GetComponent<Touched>().enabled) - 2;
        // Expects one sphere for each started group of four remaining tiles, using integer ceiling
        // division: 5 tiles give 8/4 = 2 spheres, 4 give 7/4 = 1, and 0 give 0.
        Assert.Equal((tiles + 3) / 4, Count("viruss(Clone)"));
        // Right after contact the controller is slowed to 0.15–0.2. The 3 second wait at the end
        // shows it back at 0.58.
        Assert.InRange(controller.MotorAcceleration, 0.15f, 0.2f);
        Play.Do("move Player -3 1 22");
        Assert.True(Play.Get<Touched>("Tree").enabled);
        Assert.Equal(1, Count("virussBAD(Clone)"));
        Assert.Equal("soundFx_crow(Clone)", Play.Get<Tree>("Tree").soundFxObj.name);
        Play.Do("wait 3");
        Assert.Equal(0.58f, controller.MotorAcceleration);
    }

    [Fact]
    public void HardFallSlowsThePlayerAndTheNextTileStartsAtStageFour()
    {
        Play.Game();
        // Climbs to y 13 and then drops to y 1 at x 12, z 12, a fall of 12 units. The short final
        // wait lets the landing register.
        Play.Do("move Player 0 1 26", "move Player 9 1 20", "move Player 12 1 20", "move Player 12 13 20", "move Player 12 13 12", "move Player 12 1 12", "wait 0.1");
        Assert.True(Play.Obj("soundFx_fall_and_infect").audio.isPlaying);
        Assert.InRange(Play.Get<vp_FPSController>("Player").MotorAcceleration, 0.01f, 0.05f);
        AudioSource water = Play.Obj("soundFx_landing_water").audio;
        Assert.True(water.isPlaying);
        // The landing volume must be 0.6 × 11.75 / 9 ≈ 0.783, compared to three decimal places.
        Assert.Equal(0.6f * 11.75f / 9, water.volume, 3);
        Play.Do("move Player 9 1 13", "move Player 8.25 1 13");
        Assert.Equal(1, Count("virussBAD(Clone)"));
        Play.Do("wait 0.1");
        // The tile at 7, 13 is infected after the hard fall, and its material already carries
        // stage 4 instead of starting at plain DefaultRed.
        Assert.Equal("DefaultRed4", Play.Tile(7, 13).renderer.material.name);
    }

    [Fact]
    public void ShortDropsDoNoDamageAndLandAtTheVolumeFloor()
    {
        Play.Game();
        // The 3 second wait first brings acceleration back to 0.58 (see the first fact). The drop
        // from y 9 to y 1 is then a short one.
        Play.Do("move Player 0 1 26", "wait 3", "move Player 0 9 26", "move Player 0 1 26", "wait 0.1");
        Assert.False(Play.Obj("soundFx_fall_and_infect").audio.isPlaying);
        Assert.Equal(0.58f, Play.Get<vp_FPSController>("Player").MotorAcceleration);
        Assert.Equal(0.03f, Play.Obj("soundFx_landing_grass").audio.volume);
    }

    [Fact]
    public void TilesTurnRedEveryTenSecondsThenOff()
    {
        Play.Game();
        Play.Do("move Player 0 1 27.5");
        GameObject tile = Play.Tile(1, 27);
        // Stage 0 is the plain DefaultRed material, and stages 1–6 add the number. The checks fall
        // 10 s apart, so stage 6 is seen 60 s in, and the extra second after the final 10 s wait
        // (71 s in total) finds the tile inactive.
        for (int stage = 0; stage <= 6; stage++)
        {
            Assert.Equal(stage == 0 ? "DefaultRed" : "DefaultRed" + stage, tile.renderer.material.name);
            Play.Do("wait 10");
        }
        Play.Do("wait 1");
        Assert.False(tile.active);
    }

    [Fact]
    public void SpheresGrowAndInfectWhatTheyReach()
    {
        Play.Game();
        Play.Do("move Player 0 1 26");
        Transform sphere = Play.Obj("viruss(Clone)").transform;
        float scale = sphere.localScale.x;
        Play.Do("wait 0.2");
        // Over 0.2 s the sphere's x scale grows by exactly 0.01, compared to four places, which is
        // still too small to reach the tile at x 3.
        Assert.Equal(scale + 0.01f, sphere.localScale.x, 4);
        Assert.False(Infected(3, 27));
        Play.Do("wait 31");
        Assert.True(Infected(3, 27) && Infected(-3, 27));
        // Tiles reached by growing spheres spawn no virussBAD carrier, unlike the tree contact in
        // the first fact.
        Assert.Equal(0, Count("virussBAD(Clone)"));
    }

    [Fact]
    public void SpreaderSpawnsASphereThatEndsAtTheSpreaderCap()
    {
        Play.Game();
        Play.Do("move Player 0 1 26", "wait 6");
        // Casting the transform enumerates only its direct children. Single throws unless exactly
        // one child is named viruss(Clone).
        Transform spawned = Play.Obj("Spreader").transform.Cast<Transform>().Single(t => t.name == "viruss(Clone)");
        // Lowering maxSizeSpreader to 3 lets the sphere reach its cap within the waits that
        // follow. That is why its scale must stay between 1 and 3.
        spawned.gameObject.GetComponent<Balls>().maxSizeSpreader = 3;
        Play.Do("wait 4");
        Assert.InRange(spawned.localScale.x, 1, 3);
        Play.Do("wait 8");
        // Assert.False on the transform uses Unity's bool conversion, which turns false once the
        // object has been destroyed.
        Assert.False(spawned);
    }

    [Fact]
    public void VirusCarrierInfectsItsTileAndTheNeighboursAcrossZero()
    {
        Play.Game();
        CameraGeneral world = Play.Get<CameraGeneral>("FPSCamera");
        int health = world.worldHealth;
        Play.Do("move Infection 1 0 -10", "move Infection 1 0 -3");
        // Only checks that Touched was added, through the bool conversion, not that it is enabled.
        Assert.True(Play.Tile(1, -3).GetComponent<Touched>());
        Assert.Equal("DefaultRed", Play.Tile(1, -3).renderer.material.name);
        Play.Do("wait 10");
        // Covers a 4 × 4 block of 16 tiles from −3 to 3 on both axes, so the spread must cross the
        // zero line in x and in z.
        foreach (float x in new float[] { -3, -1, 1, 3 })
            foreach (float z in new float[] { -3, -1, 1, 3 })
                Assert.True(Play.Tile(x, z).GetComponent<Touched>(), "tile " + x + "," + z);
        // World health must drop by exactly 16, one point for each tile in the block above.
        Assert.Equal(health - 16, world.worldHealth);
    }

    [Fact]
    public void PreInfectedTilesTurnRedSixThenOff()
    {
        Play.Level(3);
        GameObject tile = Play.Tile(7, 27);
        Play.Do("wait 1");
        Assert.Equal("DefaultRed5", tile.renderer.material.name);
        // Level 3 starts with pre-infected tiles already counted against health, leaving 118 after
        // the first second.
        Assert.Equal(118, Play.Get<CameraGeneral>("FPSCamera").worldHealth);
        Play.Do("wait 10");
        Assert.Equal("DefaultRed6", tile.renderer.material.name);
        Play.Do("wait 10");
        Assert.False(tile.active);
    }

    [Fact]
    public void TreesAddHealthAndAHitTreeTurnsRedAndGoes()
    {
        Play.Game();
        CameraGeneral world = Play.Get<CameraGeneral>("FPSCamera");
        Assert.Equal(120, world.initialHealth);
        GameObject tree = Play.Obj("Tree");
        Assert.Equal("soundFx_birds(Clone)", tree.transform.Cast<Transform>().Single().name);
        Play.Do("move Player 0 1 26", "move Player -3 1 26", "move Player -3 1 22");
        int health = world.worldHealth;
        // Stepping from z 22 to 21.75 hits the tree, which costs exactly 5 health and swaps the
        // birds child for a crow child.
        Play.Do("move Player -3 1 21.75");
        Assert.Equal(health - 5, world.worldHealth);
        Assert.Equal("soundFx_crow(Clone)", tree.transform.Cast<Transform>().Single().name);
        // The tree still exists 44 s after the hit but is destroyed within the next 1.1 s.
        Play.Do("wait 44");
        Assert.True(tree);
        Play.Do("wait 1.1");
        Assert.False(tree);
    }
}
