// Stand-in for the Unity engine (not available here): audio (a device), rendering and GUI (a renderer),
// cameras, lights, animation and assets, kept plain: what the game's scripts rely on happens, nothing is
// drawn or heard. Only the members that the game's scripts, the other stand-ins and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1, maxDistance = 500, dopplerLevel = 1;
        public bool loop, playOnAwake = true;
        public int priority = 128;
        float position;
        bool playing;
        AudioClip playingClip;

        public AudioClip clip { get { return playingClip; } set { playingClip = value; position = 0; } }

        public float time { get { return position; } set { position = value; } }
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            if (clip == null) return;
            if (position >= clip.length) position = 0;
            playing = true;
        }

        public void Stop()
        {
            playing = false;
            position = 0;
        }

        /// <summary>The placeholder clips are silent, and so is what is read from them.</summary>
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }

        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }

        internal override void Awoken()
        {
            if (playOnAwake && enabled) Play();
        }

        internal void Tick()
        {
            if (!playing) return;
            if (clip == null || !enabled || !gameObject.activeInHierarchy)
            {
                playing = false;
                return;
            }
            position += Time.deltaTime;
            if (position < clip.length) return;
            if (loop) position -= clip.length;
            else Stop();
        }
    }

    public class AudioClip : Object
    {
        public int frequency, samples;
        public float length { get { return frequency > 0 ? samples * 1f / frequency : 0; } }

        /// <summary>Reads the name, rate and sample count from a wave file's header.</summary>
        internal static AudioClip Read(string name, byte[] wav)
        {
            AudioClip clip = new AudioClip { name = name };
            int channels = 1, bytes = 1;
            for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
            {
                string chunk = System.Text.Encoding.ASCII.GetString(wav, at, 4);
                if (chunk == "fmt ")
                {
                    channels = BitConverter.ToInt16(wav, at + 10);
                    clip.frequency = BitConverter.ToInt32(wav, at + 12);
                    bytes = BitConverter.ToInt16(wav, at + 22) / 8;
                }
                else if (chunk == "data") clip.samples = BitConverter.ToInt32(wav, at + 4) / (channels * bytes);
            }
            return clip;
        }
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;

        public static Camera main
        {
            get
            {
                return Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animation : Behaviour
    {
        float until = -1;

        public void Play() { until = Time.time + 1; }

        public bool isPlaying { get { return Time.time < until; } }
    }

    public class GUIText : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] shared = new Material[0];
        bool instanced;

        public Material material
        {
            get { Instance(); return shared.FirstOrDefault(); }
            set { shared = new[] { value }; instanced = false; }
        }

        /// <summary>Reading the materials gives this renderer its own copies, as in Unity.</summary>
        public Material[] materials
        {
            get { Instance(); return (Material[])shared.Clone(); }
        }

        void Instance()
        {
            if (instanced) return;
            shared = shared.Select(m => m == null ? null : m.Copy()).ToArray();
            instanced = true;
        }

        internal override Component CopyTo(GameObject owner)
        {
            Renderer r = (Renderer)base.CopyTo(owner);
            r.instanced = false;
            return r;
        }
    }

    public class LineRenderer : Renderer { }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        internal Material(string name) { this.name = name; }

        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }

        public Color GetColor(string propertyName)
        {
            Color c;
            return colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }

        internal Material Copy()
        {
            Material m = new Material(name) { color = color };
            foreach (KeyValuePair<string, Color> p in colors) m.colors[p.Key] = p.Value;
            return m;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Reads the size from a PNG file's header.</summary>
        internal static Texture2D Read(string name, byte[] png)
        {
            Func<int, int> big = at => (png[at] << 24) | (png[at + 1] << 16) | (png[at + 2] << 8) | png[at + 3];
            return new Texture2D(big(16), big(20)) { name = name };
        }
    }

    public class Font : Object { }

    public class AnimationCurve { }

    public class GUIStyle { }

    public class GUISkin
    {
        public GUIStyle label;
        public Font font;
    }

    /// <summary>Draws nothing: each call of a frame is kept for the host's look.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;

        public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("Label", "\"" + (text ?? "").Replace("\n", "\\n") + "\""); }

        public static void Label(Rect position, Texture image, GUIStyle style) { Engine.Draw("Label", image == null ? "no image" : image.name); }

        public static void Box(Rect position, Texture image, GUIStyle style) { Engine.Draw("Box", image == null ? "no image" : image.name); }
    }

    /// <summary>Editor only: draws nothing here.</summary>
    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name) { }
    }

    public enum KeyCode
    {
        Return = 13
    }

    public enum FFTWindow
    {
        BlackmanHarris
    }
}
