/*
 * Draws a title label centred on screen and fades it in by raising the GUI alpha each frame until
 * it snaps to fully opaque.
 */
using System;
using UnityEngine;

[Serializable]
public class IntroBox : MonoBehaviour
{
    public GUIStyle style;
    public string fpsText;
    public float textWidth;
    public float textHeight;
    public float alpha;
    public bool fadedIn;
    public bool dafuq;

    public IntroBox()
    {
        fpsText = "Paradis Perdus";
        textWidth = 875;
        textHeight = 600;
    }

    public virtual void OnGUI()
    {
        GUI.skin.label = style;
        fpsText = "Paradis Perdus";
        Color guiColor = GUI.color;
        guiColor.a = alpha;
        GUI.color = guiColor;
        GUI.Label(new Rect((Screen.width - textWidth) * 0.5f, (Screen.height - textHeight - 75) * 0.5f, textWidth, textHeight), fpsText, style);
    }

    public virtual void Update()
    {
        if (!fadedIn)
        {
            // The blend factor grows with time since start: at Time.time 10 it is 0.1, so alpha
            // closes a tenth of its gap to 1 each frame. Once alpha reaches 0.95 it snaps to 1 and
            // the fading stops.
            alpha = Mathf.Lerp(alpha, 1f, 0.01f * Time.time);
            if (alpha < 0.95f) return;
            alpha = 1f;
            fadedIn = true;
        }
    }

    public virtual void Main()
    {
    }

}
