using UnityEngine;
using Xunit;

public class FaultTests
{
    [Fact]
    public void PauseEntryWaitsThenThePlaylistGoesOn()
    {
        Play.Game();
        Play.Do("move Player 0 1 30", "wait 9");
        AudioSource healthy = Play.Obj("music_healthy").audio;
        Assert.Equal("healthy_2", healthy.clip.name);
        Assert.True(healthy.isPlaying);
    }

    [Fact]
    public void VirusCopiesCrossTheZeroLines()
    {
        Play.Game();
        Play.Do("move Infection 1 0 -10", "move Infection 1 0 -3", "wait 5");
        foreach (float x in new float[] { -3, -1, 1, 3 })
            foreach (float z in new float[] { -3, -1, 1, 3 })
                Assert.True(Play.Tile(x, z).GetComponent<Touched>(), "tile " + x + "," + z);
    }
}
