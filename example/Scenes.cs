using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The four scenes in build order, built in code with only the objects, names and values that the game's
/// scripts look up. No art: tiles are 2 units wide on a grid, layer 9 is the ground.
/// </summary>
public static class Scenes
{
    const int Ground = 9;

    public static void Register()
    {
        Engine.Levels.Clear();
        Engine.Levels.Add(new KeyValuePair<string, Action>("ScenePrinenex", () => Titles<PrinenexText>()));
        Engine.Levels.Add(new KeyValuePair<string, Action>("Titles", () => Titles<Titles>()));
        Engine.Levels.Add(new KeyValuePair<string, Action>("Intro", Intro));
        Engine.Levels.Add(new KeyValuePair<string, Action>("Game", Game));
        QualitySettings.SetQualityLevel(5);
    }

    static GameObject Obj(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static T Add<T>(GameObject g, Action<T> set = null) where T : Component
    {
        T c = g.AddComponent<T>();
        if (set != null) set(c);
        return c;
    }

    /// <summary>An object with a box collider and a renderer.</summary>
    static GameObject Solid(string name, float x, float y, float z, float sx, float sy, float sz, int layer = Ground, bool trigger = false, Transform parent = null)
    {
        GameObject g = Obj(name, x, y, z, parent);
        g.transform.localScale = new Vector3(sx, sy, sz);
        g.layer = layer;
        Add<Collider>(g, c => c.isTrigger = trigger);
        Add<Renderer>(g, r => r.material = Mat("DefaultTile"));
        return g;
    }

    static Material Mat(string name) { return (Material)Resources.Load(name, typeof(Material)); }

    static AudioClip Clip(string name) { return (AudioClip)Resources.Load(name, typeof(AudioClip)); }

    static AudioSource Sound(GameObject g, string clip = "fx_infection1", bool playOnAwake = false, bool loop = false)
    {
        return Add<AudioSource>(g, a => { a.clip = Clip(clip); a.playOnAwake = playOnAwake; a.loop = loop; });
    }

    static void Titles<T>() where T : Behaviour
    {
        Add<T>(Obj("Proust", 0, 0, 0), t => t.enabled = false);
        Add<FadeIn>(Obj("FadeIn", 0, 0, 0));
        Add<Camera>(Obj("LoseCam", 0, 0, 0), c => c.enabled = false);
    }

    static void Intro()
    {
        GameObject proust = Obj("Proust", 0, 0, 0);
        Add<IntroBox>(proust, b => b.enabled = false);
        Add<IntroHint>(proust, h => h.enabled = false);
        Add<ScriptLooker>(proust);
        Add<FadeIn>(Obj("FadeIn", 0, 0, 0));
        Add<Camera>(Obj("LoseCam", 0, 0, 0), c => c.enabled = false);
        GameObject loading = Obj("Loading", 0, 0, 0);
        loading.active = false;
        Add<GoEnable>(Obj("GoEnable", 0, 0, 0), e => e.theobj = loading);
    }

    static GameObject Sphere(string name, float scale, bool bad, GameObject viruss)
    {
        GameObject g = Solid(name, 0, -100, 0, scale, scale, scale, 8, true);
        Add<Balls>(g, b => { b.isBad = bad; b.viruss = viruss ?? g; });
        Engine.MakeAsset(g);
        return g;
    }

    static void Game()
    {
        GameObject viruss = Sphere("viruss", 0.5f, false, null);
        GameObject bad = Sphere("virussBAD", 1, true, viruss), bad2 = Sphere("virussBAD2", 2, true, viruss), bad3 = Sphere("virussBAD3", 2, true, viruss);

        GameObject player = Obj("Player", 0, 1, 40);
        player.transform.localScale = new Vector3(1, 2, 1);
        Add<CharacterController>(player);
        Add<vp_FPSController>(player, c => { c.MotorAcceleration = 0.58f; c.MotorJumpForce = 0.8f; });
        Add<vp_FPSPlayer>(player);
        Add<PlayerScript>(player, p => { p.viruss = viruss; p.virussBAD = bad; p.virussBAD2 = bad2; p.virussBAD3 = bad3; p.myMat = Mat("DefaultRed"); });
        GameObject fps = Obj("FPSCamera", 0, 1.8f, 40, player.transform);
        fps.tag = "MainCamera";
        Add<Camera>(fps);
        Add<AudioListener>(fps);
        Add<vp_FPSCamera>(fps);
        Add<MotionBlur>(fps);
        Add<BloomAndLensFlares>(fps);
        Add<Vignetting>(fps);
        Add<VortexEffect>(fps);
        Add<NoiseEffect>(fps);
        Add<CameraGeneral>(fps);
        foreach (string s in new[] { "soundFx_fall_and_infect", "soundFx_landing_grass", "soundFx_landing_stone", "soundFx_landing_water" })
            Sound(Obj(s, 0, 1, 40, player.transform)).volume = 0.6f;

        foreach (string s in new[] { "IntroCamera", "YeahCamera" })
        {
            GameObject cam = Obj(s, 0, 3, s == "IntroCamera" ? 48 : 40);
            Add<Camera>(cam);
            Add<AudioListener>(cam);
        }
        Add<Camera>(Obj("LoseCam", 0, 10, 0), c => c.enabled = false);
        Add<ScreenWipe>(Obj("CamManager", 0, 0, 0));
        GameObject proust = Obj("Proust", 0, 0, 0);
        Add<MakeQuote>(proust);
        Add<Hint>(proust);
        Add<DrawCrystals>(Obj("DrawCrystals", 0, 0, 0), d =>
        {
            d.enabled = false;
            d.image1 = new Texture2D(256, 256) { name = "slot1" };
            d.image2 = new Texture2D(256, 256) { name = "slot2" };
            d.image3 = new Texture2D(256, 256) { name = "slot3" };
        });
        Add<DrawTGS>(Obj("DrawTGS", 0, 0, 0));
        GameObject musicMan = Obj("musicMan", 0, 0, 0);
        Add<musicManager>(musicMan, m => m.tempo = 120);
        Add<musicManager_old>(musicMan, m => { m.musicPath = "Music"; m.tempo = 120; });
        Playlist("music_healthy", "0", "1,2.5,2", "healthy_intro", "healthy_1", "healthy_2");
        Playlist("music_infected", "0", "1,2", "infected_0", "infected_1", "infected_2", "infected_3", "infected_beat_loop");

        GameObject lookAt = Obj("FlyoverLookAt", 0, 0, 18);
        GameObject flyover = Obj("Flyover", -20, 15, 0);
        Add<Camera>(flyover, c => c.enabled = false);
        Add<j>(flyover, f => f.objectLool = lookAt);
        Add<DrawScoring>(flyover, d => d.enabled = false);
        Add<iTweenPath>(Obj("GoFlyover", 0, 0, 0), p =>
        {
            p.pathName = "GoFlyover";
            p.nodes.AddRange(new[] { new Vector3(-20, 15, 0), new Vector3(0, 25, 20), new Vector3(20, 15, 40) });
        });

        GameObject objectives = Obj("Objectives", 0, 0, 0);
        RandomizeObjectives randomize = Add<RandomizeObjectives>(objectives);
        randomize.objectivesArray = new[] { Objective(-14, 24, objectives), Objective(14, 24, objectives), Objective(-14, 12, objectives) };
        Obelisk(1, 6, -11, -9, -7);
        Obelisk(2, 6, 7, 9, 11);
        Obelisk(3, 30, 11, 13, 15);

        Add<fxFadable>(Sound(Obj("soundFx_portal_loop_intro", 0, 2, 44), "fx_infection1", true, true).gameObject, f => f.startVolume = 1);
        Add<fxFadable>(Sound(Obj("soundFx_air_loop", 0, 2, 30), "fx_infection1", true, true).gameObject);
        Sound(Obj("soundFx_rock_falling", 0, 5, 34));
        Sound(Obj("soundFx_harp_hint", 0, 0, 0));

        Solid("Grotte001", 0, 5, 40, 12, 12, 12);
        Crystal("Crystal 01", -2);
        Crystal("Crystal 02", 2);
        GameObject.Find("Crystal 02").GetComponent<IntroGoGo>().myArray = new[] { GameObject.Find("Crystal 01"), GameObject.Find("Crystal 02") };
        GameObject close = Solid("CaveClose", 0, 5, 35, 6, 10, 1);
        Light exitLight1 = Add<Light>(Obj("ExitLight1", -2, 3, 33)), exitLight2 = Add<Light>(Obj("ExitLight2", 2, 3, 33));
        Add<CaveExit>(Solid("CaveExit", 0, 1, 33, 6, 4, 1, 0, true), e => { e.caveClose = close; e.light1 = exitLight1; e.light2 = exitLight2; });
        GameObject flipped = Obj("Flipped", 0, 5, 30);
        Add<FlippedTrigger>(Solid("FlippedTrigger", 0, 1, 30, 6, 4, 1, 0, true), f => f.flipped = flipped);

        for (int x = -7; x <= 7; x += 2)
            for (int z = 9; z <= 27; z += 2)
            {
                GameObject tile = Solid("SquareTile", x, 0, z, 2, 1, 2);
                Add<Touched>(tile);
                if (z == 27 && Math.Abs(x) == 7) Add<ReTouched>(tile);
            }
        for (int x = -3; x <= 3; x += 2)
            for (int z = -3; z <= 3; z += 2) Solid("SquareTile", x, 0, z, 2, 1, 2);
        Solid("AltTile", 20, 0, -10, 2, 1, 2);
        Add<WaterMoveTest>(Solid("Water", 12, 0, 12, 4, 1, 4));
        Solid("rock01", 12, 6, 20, 2, 12, 2);
        Add<Tree>(Tree("Tree", -3, 21, null));
        Add<TreeScript>(Tree("sapin", 3, 15, null));
        Add<TreeScript>(Tree("TreeBIG", -3, 15, null));
        Add<TreeScript>(Tree("TreeLife", 3, 21, Obj("TreeLifeRoot", 3, 0, 21).transform));
        Add<Touched>(Solid("Spreader", 0, 1, 27, 1, 1, 1));
        for (int i = 0; i < 2; i++)
        {
            GameObject infection = Solid("Infection", 0, 0, -30 + 10 * i, 0.5f, 0.5f, 0.5f, 10, true);
            Add<Virus>(infection, v => v.myMat = Mat("DefaultRed"));
            Add<InfectionGizmo>(infection);
        }
        Add<Lose>(Solid("Lose", 20, 1, 0, 2, 2, 2, 0, true));

        Add<fxInfected>(Sound(Obj("soundFx_drone", 0, 1, 20), "fx_infection1", true, true).gameObject);
        GameObject random = Obj("soundFx_random", -10, 1, 30);
        Sound(random).maxDistance = 15;
        Add<fxRandomCollection>(random, r => { r.loops = new[] { Clip("fx_infection1") }; r.minTimeBeforeRetrigger = 3; r.randomTimeRange = 2; });
        Add<MuteSound>(random);
        GameObject river = Obj("soundFx_river", 10, 1, 35);
        Sound(river, "fx_infection1", true, true).maxDistance = 12;
        Add<fxLoopRandomStartPosition>(river);
        Add<MuteSound>(river);
        Add<fxTileInfection>(Sound(Obj("soundFx_tileInfection", 0, 1, -10)).gameObject);

        GameObject cloudEnd = Obj("CloudEnd", 0, 30, -40), cloudStart = Obj("CloudStart", 0, 30, 80);
        Add<MoveCloud>(Obj("Cloud", 0, 30, 80), c => { c.pos1 = cloudEnd.transform; c.pos2 = cloudStart.transform; });
        Add<RandomizeFoam>(Obj("Foam", 12, 0.6f, 12));
        GameObject bird = Obj("Bird", -20, 0, 0);
        Add<Animation>(bird);
        Add<LoopAni>(bird);

        Add<ElephantDisappears>(Obj("Elephant", 5, 1, 11));
        GameObject under = null;
        foreach (GameObject g in Engine.Objects)
            if (g.name == "SquareTile" && g.transform.position.x == -5 && g.transform.position.z == 11) under = g;
        Add<DependentObject>(Obj("Stone", -5, 1, 11), d => d.dependency = under);
        Add<NoCollision>(Solid("Bush", -1, 1, 11, 1, 1, 1));
        Add<CalculateHealth>(Obj("HealthCalc", 0, 0, 0), c => c.addHealth = 100);
    }

    static void Playlist(string name, string intro, string main, params string[] clips)
    {
        GameObject g = Obj(name, 0, 0, 0);
        Sound(g, clips[0]);
        Add<playlistManager>(g, p =>
        {
            p.audioClips = Array.ConvertAll(clips, c => Clip("Playlists/" + c));
            p.introSequence = intro;
            p.mainSequence = main;
        });
    }

    static GameObject Objective(float x, float z, GameObject parent)
    {
        GameObject o = Solid("Objective", x, 1, z, 1, 2, 1, 0, false, parent.transform);
        Add<w>(o);
        Add<LineRenderer>(Obj("Light", x, 3, z, o.transform));
        for (int i = 1; i <= 3; i++) Add<Camera>(Obj("ObjectiveCamera" + i, x + 4 * i - 8, 4, z - 6, o.transform));
        Add<TurnPortal8>(Obj("Portail", x, 2, z, o.transform));
        Add<TurnPortal60>(Obj("Portail60", x, 2, z, o.transform));
        return o;
    }

    static void Obelisk(int id, float z, params float[] xs)
    {
        GameObject o = Solid("Obelisque0" + id, xs[0], 1, z, 1, 2, 1, 0, true);
        Transform[] spots = Array.ConvertAll(xs, x => Obj("Spot", x, 1, z).transform);
        Add<RotateShit>(o, r =>
        {
            r.pos1 = spots[0];
            r.pos2 = spots[1];
            r.pos3 = spots[2];
            r.imageID = id;
            r.interfaceImage = new Texture2D(256, 256) { name = "crystal" + id };
        });
        Add<Renderer>(Obj("Top", xs[0], 2, z, o.transform), r => r.material = Mat("DefaultTile"));
        Obj("Glow", xs[0], 3, z, o.transform);
    }

    static void Crystal(string name, float x)
    {
        GameObject c = Solid(name, x, 1, 44, 1, 1, 1, 0);
        Light light = Add<Light>(Obj("Light", x, 2, 44, c.transform));
        GameObject text = Obj("Text", x, 2, 44, c.transform);
        Add<Renderer>(text);
        Add<IntroGoGo>(c, g => { g.light1 = light; g.text1 = text; });
    }

    static GameObject Tree(string name, float x, float z, Transform parent)
    {
        GameObject t = Solid(name, x, 1, z, 1, 2, 1, Ground, false, parent);
        Add<Touched>(t);
        return t;
    }
}
