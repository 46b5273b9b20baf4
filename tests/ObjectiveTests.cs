/*
 * Covers obelisk hints, the objective and the win, the losing trap, and the cave exit. Each fact
 * starts with Play.Game and moves the player through fixed coordinates with Play.Do. It then
 * checks cameras, audio volumes, GUI text in Engine.Gui and object activity. CollectHints is
 * shared setup that must run before the objective appears, and both the win and the loss end in
 * the same restart state with the player at z 40.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J16-J19: obelisk hints, the objective and the win, the lose trap, the cave exit.</summary>
public class ObjectiveTests
{
    /// <summary>
    /// Visits three obelisk sites in turn and waits 6 s after each, so each hint sequence can
    /// finish before the next one starts.
    /// </summary>
    static void CollectHints()
    {
        Play.Do("move Player 0 1 26", "move Player -12 1 6", "move Player -6 1 6", "wait 6", "move Player 6 1 6", "move Player 12 1 6", "wait 6",
            "move Player 10 1 30", "move Player 16 1 30", "wait 6");
    }

    [Fact]
    public void ObeliskGivesAHintAndShowsTheObjective()
    {
        Play.Game();
        Transform obelisk = Play.Obj("Obelisque01").transform;
        // The obelisk's x position must be one of three fixed values.
        Assert.Contains(obelisk.position.x, new float[] { -11, -9, -7 });
        Quaternion turned = obelisk.rotation;
        Play.Do("move Player 0 1 26", "move Player -12 1 6");
        // Only approaching the obelisk is enough to change its rotation. The hint itself is
        // counted at the next step.
        Assert.NotEqual(turned.z, obelisk.rotation.z);
        Play.Do("move Player -6 1 6");
        Assert.Equal(1, Play.Get<w>("Objective").hintsFound);
        Assert.Equal("crystal1", Play.Get<DrawCrystals>("DrawCrystals").image1.name);
        Assert.Equal(new Color(0.47058824f, 0.47058824f, 0.47058824f), obelisk.Find("Top").renderer.material.color);
        Assert.False(obelisk.Find("Glow").gameObject.active);
        Camera cam = Play.Obj("ObjectiveCamera1").camera;
        Vector3 start = cam.transform.position;
        Play.Do("wait 1");
        Assert.True(cam.enabled && Play.Obj("soundFx_harp_hint").audio.isPlaying);
        Play.Do("wait 1");
        Assert.Equal(0f, Play.Obj("music_healthy").audio.volume);
        // Over 2 s the objective camera must move farther from the Portail child than it started.
        Assert.True(Vector3.Distance(cam.transform.position, Play.Obj("Objective").transform.Find("Portail").position) > Vector3.Distance(start, Play.Obj("Objective").transform.Find("Portail").position));
        Play.Do("wait 7");
        // About 9 s after the hint the camera object is deactivated and DrawCrystals is enabled
        // again.
        Assert.False(cam.gameObject.active);
        Assert.True(Play.Get<DrawCrystals>("DrawCrystals").enabled);
    }

    [Fact]
    public void ThreeHintsShowTheBeamAndTheObjectiveWinsThenEnterRestarts()
    {
        Play.Game();
        CollectHints();
        GameObject objective = Play.Obj("Objective");
        // Exactly one active Objective may exist once all three hints are found.
        Assert.Single(Engine.Objects, g => g.name == "Objective" && g.activeInHierarchy);
        Assert.True(objective.transform.Find("Light").renderer.enabled);
        Play.Do("move Player 0 1 26", "wait 3");
        Vector3 at = objective.transform.position;
        // Moving to the objective's own x and z, taken from the scene, triggers the win wherever
        // the objective was placed.
        Play.Do("move Player " + at.x + " 1 " + at.z, "wait 1");
        Assert.False(objective.renderer.enabled);
        // The player is moved beyond −1e6 in x rather than being disabled.
        Assert.True(Play.Obj("Player").transform.position.x < -1e6f);
        Assert.True(Play.Obj("Flyover").camera.enabled);
        Assert.True(Play.Get<j>("Flyover").winning);
        Assert.False(Play.Obj("viruss(Clone)").active);
        Play.Do("wait 25");
        // After 25 s the Flyover camera has settled at 20, 15, 40 to within 0.01, and scoring is
        // drawn.
        Assert.True(Vector3.Distance(new Vector3(20, 15, 40), Play.Obj("Flyover").transform.position) < 0.01f);
        Assert.True(Play.Get<DrawScoring>("Flyover").enabled);
        Assert.Equal(1f, Play.Obj("music_healthy").audio.volume);
        Assert.Equal("DefaultTile", Play.Tile(1, 25).renderer.material.name);
        Play.Do("key Return");
        Assert.Contains("\"Loading...\"", string.Join(" ", Engine.Gui));
        Assert.Equal(40f, Play.Obj("Player").transform.position.z);
    }

    [Fact]
    public void TrapLosesThenEnterRestarts()
    {
        Play.Game();
        // Walking from z 26 along x 20 down to z 0 springs the trap.
        Play.Do("move Player 0 1 26", "move Player 20 1 26", "move Player 20 1 0");
        Assert.True(Play.Obj("LoseCam").camera.enabled);
        Play.Do("wait 3");
        Assert.Equal(1f, Play.Get<MakeQuote>("Proust").alpha);
        Assert.False(Play.Obj("FPSCamera").camera.enabled);
        Assert.Equal(1f, Play.Obj("music_infected").audio.volume);
        Hint hint = Play.Get<Hint>("Proust");
        string shown = hint.hitText;
        Play.Do("wait 0.8");
        // The hint text is read twice, 0.8 s apart, and sorted, so the blink can be in either
        // phase. One reading must be empty and the other the restart prompt.
        Assert.Equal(new[] { "", "Press Enter to restart." }, new[] { shown, hint.hitText }.OrderBy(s => s));
        Play.Do("key Return");
        Assert.Contains("\"Loading...\"", string.Join(" ", Engine.Gui));
        Assert.Equal(40f, Play.Obj("Player").transform.position.z);
    }

    [Fact]
    public void CaveExitGlowsSealsTheCaveAndStartsTheMusic()
    {
        Play.Game();
        BloomAndLensFlares bloom = Play.Get<BloomAndLensFlares>("FPSCamera");
        Play.Do("move Player 0 1 38");
        // Bloom is read at z 38 and again at z 35. It must be above zero and rise as the player
        // nears the exit.
        float far = bloom.bloomIntensity;
        Play.Do("move Player 0 1 35");
        Assert.True(bloom.bloomIntensity > far && far > 0);
        Assert.False(Play.Obj("Flipped").active);
        Play.Do("move Player 0 1 33");
        Assert.True(Play.Obj("CaveClose").active);
        // The cave mesh is moved to layer 0 when the cave seals.
        Assert.Equal(0, Play.Obj("Grotte001").layer);
        Assert.False(Play.Obj("YeahCamera").camera.enabled);
        Assert.True(Play.Obj("soundFx_rock_falling").audio.isPlaying && Play.Obj("music_healthy").audio.isPlaying);
        Play.Do("wait 1");
        Assert.False(bloom.enabled);
        Assert.InRange(Play.Obj("soundFx_air_loop").audio.volume, 0.2f, 0.5f);
        // Walking back to z 29 activates Flipped, which stayed inactive up to z 35.
        Play.Do("move Player 0 1 29");
        Assert.True(Play.Obj("Flipped").active);
    }
}
