/*
 * Walks through the menu scenes, loading each by index with Play.Level and advancing time with
 * Play.Do waits or single Engine.Frame calls. Each fact checks fade values on the text components,
 * the lines drawn into Engine.Gui, and the scene named by Application.loadedLevelName after the
 * hand-off. The last fact loads level 3 twice because its first half ends by requesting a quit.
 */
using UnityEngine;
using Xunit;

/// <summary>J1-J4: the splash, the credits, the title screen and the intro menu.</summary>
public class MenuTests
{
    [Fact]
    public void SplashFadesInThenOutThenLoadsTitles()
    {
        Play.Level(0);
        PrinenexText text = Play.Get<PrinenexText>("Proust");
        Play.Do("wait 3");
        Assert.InRange(text.alpha, 0.05f, 0.95f);
        // The GUI line must contain the component's fpsText in double quotes, which shows the text
        // is actually drawn and not just stored.
        Assert.Contains("\"" + text.fpsText + "\"", Engine.Gui[0]);
        Play.Do("wait 1");
        Assert.True(text.fadedIn);
        Play.Do("wait 3");
        Assert.Equal("Titles", Application.loadedLevelName);
    }

    [Fact]
    public void CreditsHold200FramesThenLoadTheIntro()
    {
        Play.Level(1);
        Titles titles = Play.Get<Titles>("Proust");
        // frames counts only the frames after wait became true, up to and including the one that
        // sets fadedIn. Alpha must already be 1 when that counting starts.
        int frames = 0;
        while (!titles.wait) Engine.Frame();
        Assert.Equal(1f, titles.alpha);
        while (!titles.fadedIn)
        {
            Engine.Frame();
            frames++;
        }
        Assert.Equal(199, frames);
        Play.Do("wait 2");
        Assert.Equal("Intro", Application.loadedLevelName);
    }

    [Fact]
    public void TitleBlinksAndEnterStartsTheGame()
    {
        Play.Level(2);
        GameObject loading = Play.Obj("Loading");
        Play.Do("wait 2");
        Assert.Contains("\"" + Play.Get<IntroBox>("Proust").fpsText + "\"", Engine.Gui[0]);
        // Captures the second GUI line and expects it to differ 0.8 s later, which is the blink.
        string before = Engine.Gui[1];
        Play.Do("wait 0.8");
        Assert.NotEqual(before, Engine.Gui[1]);
        Play.Do("key Return");
        Assert.Contains("\"Loading...\"", Engine.Gui[1]);
        Assert.True(loading.active);
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void Crystal01QuitsAndCrystal02HandsOverToThePlayer()
    {
        Play.Level(3);
        // The 0.1 s wait runs before the click, so the crystal is clicked in a running scene and
        // not on the frame the level loads.
        Play.Do("wait 0.1", "click \"Crystal 01\"");
        Assert.True(Engine.QuitRequested);

        Play.Level(3);
        Play.Do("wait 0.1", "send \"Crystal 02\" OnMouseEnter");
        Assert.True(Play.Obj("Crystal 02").transform.Find("Light").gameObject.GetComponent<Light>().enabled);
        Assert.True(Play.Obj("Crystal 02").transform.Find("Text").renderer.enabled);
        // Four seconds after the click the controller is still off. By 6 s the intro camera has
        // settled at 2, 1, 44 to within 0.01, and control is back with the player.
        Play.Do("click \"Crystal 02\"", "wait 4");
        Assert.False(Play.Get<vp_FPSController>("Player").enableController);
        Play.Do("wait 2");
        Assert.True(Vector3.Distance(Play.Obj("IntroCamera").transform.position, new Vector3(2, 1, 44)) < 0.01f);
        Assert.True(Play.Get<vp_FPSController>("Player").enableController);
        Assert.True(Play.Get<vp_FPSController>("Player").enabled);
        Assert.False(Play.Obj("DrawTGS").active);
        Assert.Equal(new Color(0.5372549f, 0.5372549f, 0.5372549f), RenderSettings.skybox.GetColor("_Tint"));
        Assert.Null(GameObject.Find("Crystal 02"));
        Assert.True(Play.Obj("FPSCamera").camera.enabled && Play.Obj("YeahCamera").camera.enabled);
        Assert.False(Play.Obj("IntroCamera").camera.enabled);
        Assert.True(Play.Get<DrawCrystals>("DrawCrystals").enabled);
        Assert.Equal(0f, Play.Obj("soundFx_portal_loop_intro").audio.volume);
    }
}
