using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: registers the scenes, loads level 0, and runs frames of 1/50 s of game time as the
/// typed commands ask, one command a line.
/// </summary>
public static class Host
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start(int level = 0)
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel(level);
        Engine.Frame();
    }

    public static void Run(string line)
    {
        List<string> words = Words(line);
        if (words.Count == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait": Wait(words.Count > 1 ? float.Parse(words[1], Inv) : 1); break;
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
                case "click": Click(Named(words[1])); break;
                case "move": Move(Named(words[1]), new Vector3(float.Parse(words[2], Inv), float.Parse(words[3], Inv), float.Parse(words[4], Inv))); break;
                case "send":
                    if (words.Count > 3) Named(words[1]).SendMessage(words[2], Value(words[3]));
                    else Named(words[1]).SendMessage(words[2]);
                    break;
                case "look":
                    if (words.Count > 1) Look(words[1]);
                    else Look();
                    break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
        {
            Console.WriteLine("cannot do: " + line + " (" + e.Message + ")");
        }
    }

    static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        string[] quoted = line.Trim().Split('"');
        for (int i = 0; i < quoted.Length; i++)
            if (i % 2 == 1) words.Add(quoted[i]);
            else words.AddRange(quoted[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        return words;
    }

    static object Value(string word)
    {
        int i;
        float f;
        bool b;
        if (int.TryParse(word, NumberStyles.Integer, Inv, out i)) return i;
        if (float.TryParse(word, NumberStyles.Float, Inv, out f)) return f;
        if (bool.TryParse(word, out b)) return b;
        return word;
    }

    /// <summary>The newest active object of that name, else the newest of any.</summary>
    public static GameObject Named(string name)
    {
        List<GameObject> all = Engine.Objects.Where(g => g.name == name).ToList();
        GameObject found = all.LastOrDefault(g => g.activeInHierarchy) ?? all.LastOrDefault();
        if (found == null) throw new KeyNotFoundException("no object named " + name);
        return found;
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Engine.QuitRequested; i++) Engine.Frame();
    }

    static void Key(KeyCode key)
    {
        Engine.Keys.Add(key);
        Engine.Frame();
        Engine.Keys.Remove(key);
    }

    static void Click(GameObject g)
    {
        if (g.collider == null || !g.collider.enabled)
        {
            Console.WriteLine(g.name + ": its collider is off");
            return;
        }
        g.SendMessage("OnMouseEnter");
        g.SendMessage("OnMouseDown");
        Engine.Frame();
        g.SendMessage("OnMouseUp");
        g.SendMessage("OnMouseExit");
        Engine.Frame();
    }

    /// <summary>Steps of at most 0.25 units, a frame each, through the object's CharacterController where it has one.</summary>
    static void Move(GameObject g, Vector3 target)
    {
        Vector3 delta = target - g.transform.position;
        int steps = Math.Max(1, (int)Math.Ceiling(delta.magnitude / 0.25f));
        CharacterController controller = g.GetComponent<CharacterController>();
        for (int i = 0; i < steps && !Engine.QuitRequested; i++)
        {
            if (controller != null) controller.Move(delta / steps);
            else g.transform.position = g.transform.position + delta / steps;
            Engine.Frame();
        }
    }

    static void Look()
    {
        Console.WriteLine("level " + Application.loadedLevel + " " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", Inv));
        Console.WriteLine("cameras: " + string.Join(", ", Engine.Objects.Where(g => g.activeInHierarchy && g.camera != null && g.camera.enabled).Select(g => g.name)));
        Console.WriteLine("sky tint: " + RenderSettings.skybox.GetColor("_Tint"));
        foreach (string drawn in Engine.Gui) Console.WriteLine("gui: " + drawn);
        foreach (GameObject g in Engine.Objects)
            foreach (AudioSource a in g.GetComponents<AudioSource>().Where(a => a.isPlaying))
                Console.WriteLine("audio: " + g.name + " plays " + a.clip.name + " volume " + a.volume.ToString("0.00", Inv) + " pitch " + a.pitch.ToString("0.00", Inv));
    }

    static void Look(string name)
    {
        List<GameObject> all = Engine.Objects.Where(g => g.name == name).ToList();
        if (all.Count == 0) Console.WriteLine("no object named " + name);
        foreach (GameObject g in all)
            Console.WriteLine(name + " active " + g.activeInHierarchy + " at " + g.transform.position + " rotation " + g.transform.rotation
                + " scale " + g.transform.localScale + (g.renderer != null && g.renderer.material != null ? " material " + g.renderer.material : ""));
        if (all.Count == 0) return;
        foreach (Component c in all[0].GetComponents<Component>().Skip(1))
        {
            IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Show(f.GetValue(c)));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
    }

    static string Show(object v)
    {
        if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
        if (v is Array) return "[" + ((Array)v).Length + "]";
        return v == null ? "null" : Convert.ToString(v, Inv);
    }
}
