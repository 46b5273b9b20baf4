/*
 * Covers world health, the sky tint, the music playlists, the folder-built music layers and the
 * ambient sounds. Each fact starts with Play.Game and changes health with "send FPSCamera
 * DamageWorld" commands through Play.Do. It then waits so that the faders, playlists and layers
 * can react before their clips, volumes and playing flags are read. Later steps in a fact build on
 * the damage dealt earlier.
 */
using UnityEngine;
using Xunit;

/// <summary>J12-J15: world health and sky, the music mix, the layered folder music and the ambient sound.</summary>
public class WorldTests
{
    [Fact]
    public void DamageLowersHealthAndTintsTheSkyThenNoiseFollowsTheInfectedMusic()
    {
        Play.Game();
        CameraGeneral world = Play.Get<CameraGeneral>("FPSCamera");
        Assert.Equal(120, world.initialHealth);
        Play.Do("move Player 0 1 30", "send FPSCamera DamageWorld 10", "send FPSCamera DamageWorld");
        // Expects 107 health out of 120, which is 0.8917 to four places.
        Assert.Equal((120 - 2 - 11) / 120f, world.healthPercent, 4);
        // The sky's green tint falls by 0.0001 per lost health point. With 107 left that is
        // 0.5372549 − 13 × 0.0001 = 0.5359549.
        Assert.Equal(0.5372549f - (120 - world.worldHealth) * 0.0001f, RenderSettings.skybox.GetColor("_Tint").g, 4);
        Play.Do("wait 1");
        Assert.False(world.noise.enabled);
        // Noise stays off after the first losses and switches on after 50 more damage and 3 s.
        Play.Do("send FPSCamera DamageWorld 50", "wait 3");
        Assert.True(world.noise.enabled);
        Assert.Equal(0f, world.vignetting.chromaticAberration);
    }

    [Fact]
    public void PlaylistsPlayIntroThenMainWithPausesAndSwitchAtFullInfection()
    {
        Play.Game();
        AudioSource healthy = Play.Obj("music_healthy").audio, infected = Play.Obj("music_infected").audio;
        Play.Do("move Player 0 1 30");
        Assert.Equal("healthy_intro", healthy.clip.name);
        Assert.Equal(0f, infected.volume);
        // The intro plays for about 2.5 s before healthy_1. After 4 s the source stops for a
        // pause, and 2.5 s later healthy_2 is playing.
        Play.Do("wait 2.5");
        Assert.Equal("healthy_1", healthy.clip.name);
        Play.Do("wait 4");
        Assert.False(healthy.isPlaying);
        Play.Do("wait 2.5");
        Assert.Equal("healthy_2", healthy.clip.name);
        Assert.True(healthy.isPlaying);
        // Sixty damage and 5 s move the mix fully to the infected beat loop. Both volumes are
        // compared to two places.
        Play.Do("send FPSCamera DamageWorld 60", "wait 5");
        Assert.Equal("infected_beat_loop", infected.clip.name);
        Assert.True(Play.Get<musicManager>("musicMan").beatStarted);
        Assert.Equal(1f, infected.volume, 2);
        Assert.Equal(0f, healthy.volume, 2);
    }

    [Fact]
    public void FolderMusicMakesTracksAndLayersThatStartByThreshold()
    {
        Play.Game();
        Play.Do("send musicMan play", "wait 1");
        musicLayerManager theme = Play.Get<musicLayerManager>("layerObject_theme");
        musicLayerManager drone = Play.Get<musicLayerManager>("layerObject_drone_20_80");
        musicLayerManager beat = Play.Get<musicLayerManager>("layerObject_beat_40");
        Assert.Equal("trackObject_healthy", theme.transform.parent.name);
        Assert.Equal("trackObject_infected", beat.transform.parent.name);
        // Each layer's thresholds match the numbers in its object name. drone_20_80 gives 0.2 and
        // 0.8, and beat_40 gives 0.4 with an end of 0.
        Assert.Equal(new[] { 0.2f, 0.8f, 0.4f, 0f }, new[] { drone.infectionThreshold, drone.endInfectionThreshold, beat.infectionThreshold, beat.endInfectionThreshold });
        Assert.Equal(2, theme.nbLoops);
        Assert.True(theme.chainingLoopsRandomly && theme.audio.isPlaying);
        // The drone has no clip until infection passes its start threshold. After 30 damage it
        // loads drone_1.
        Assert.Null(drone.audio.clip);
        Play.Do("send FPSCamera DamageWorld 30", "wait 5");
        Assert.Equal("drone_1", drone.audio.clip.name);
        Assert.True(drone.audio.isPlaying);
        Assert.Same(theme, theme.parentTrack.longestLayer);
        Assert.Null(beat.audio.clip);
        // Twenty more damage and a replay leave the drone stopped.
        Play.Do("send FPSCamera DamageWorld 20", "send musicMan play", "wait 5");
        Assert.False(drone.audio.isPlaying);
        // A musicManager_old added at runtime with musicPath "Music" moves the existing healthy
        // track under itself when play is sent, and the theme layer plays again.
        musicManager_old alone = new GameObject("oldMusic").AddComponent<musicManager_old>();
        alone.musicPath = "Music";
        Play.Do("wait 0.1", "send oldMusic play", "wait 1");
        Assert.Same(alone.transform, Play.Obj("trackObject_healthy").transform.parent);
        Assert.True(Play.Obj("layerObject_theme").audio.isPlaying);
    }

    [Fact]
    public void PlaylistWithoutIntroPicksItsMainAndOneThatDoesNotLoopPlaysItsLastEntryThenEnds()
    {
        Play.Game();
        playlistManager healthy = Play.Get<playlistManager>("music_healthy"), infected = Play.Get<playlistManager>("music_infected");
        healthy.playInSequence = false;
        // An empty intro string and a main list of "1,2" with playInSequence off mean the first
        // clip cannot be the intro.
        healthy.updateSequences("", "1,2");
        infected.doesSequenceLoop = false;
        // With looping off, the infected list plays infected_1 and has stopped 6 s later.
        infected.updateSequences("0", "1");
        Play.Do("send musicMan play", "wait 2.1");
        Assert.NotEqual("healthy_intro", healthy.audio.clip.name);
        Assert.Equal("infected_1", infected.audio.clip.name);
        Assert.True(infected.audio.isPlaying);
        Play.Do("wait 6");
        Assert.False(infected.audio.isPlaying);
    }

    [Fact]
    public void AmbientSoundFollowsInfectionDistanceAndStage()
    {
        Play.Game();
        Play.Do("send FPSCamera DamageWorld 18", "wait 0.1");
        // The drone volume follows musicManager.infection, compared to three places.
        Assert.Equal(Play.Get<musicManager>("musicMan").infection, Play.Obj("soundFx_drone").audio.volume, 3);
        AudioSource river = Play.Obj("soundFx_river").audio;
        Assert.True(river.isPlaying);
        Play.Do("move Player 0 1 26");
        Assert.False(river.isPlaying);
        // The river stops at 0, 1, 26 and plays again at 8, 1, 33.
        Play.Do("move Player 8 1 33");
        Assert.True(river.isPlaying);
        fxRandomCollection random = Play.Get<fxRandomCollection>("soundFx_random");
        Play.Do("wait 5");
        Assert.True(random.aVariable > 0);
        Assert.InRange(random.audio.pitch, 0.8f, 1.2f);
        GameObject tile = Play.Obj("soundFx_tileInfection");
        // "go 3" sets the tile-infection sound to pitch 0.5 with some volume, and the object is
        // destroyed within the next 7 s.
        Play.Do("send soundFx_tileInfection go 3", "wait 1");
        Assert.Equal(0.5f, tile.audio.pitch);
        Assert.True(tile.audio.isPlaying && tile.audio.volume > 0);
        Play.Do("wait 7");
        Assert.False(tile);
    }
}
