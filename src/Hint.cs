/*
 * Draws a blinking restart prompt at the bottom centre of the screen. Update toggles the text
 * through SwapText about every 0.8 seconds, and Loading fixes it on a loading message.
 */
using System;
using UnityEngine;

[Serializable]
public class Hint : MonoBehaviour
{
    public GUIStyle style;
    public string hitText;
    public float textWidth;
    public float textHeight;
    private bool loading;
    private float lastTime;

    public Hint()
    {
        hitText = "Press Enter to restart.";
        textWidth = 875;
        textHeight = 100;
    }

    public virtual void OnGUI()
    {
        textHeight = 100;
        GUI.skin.label = style;
        GUI.skin.font = (Font)(Resources.Load("Helvetica Neue Light"));
        // Centres the box horizontally and keeps it flush with the bottom edge; with the default
        // width of 875 on a 1920-wide screen, x is (1920 - 875) * 0.5 = 522.5.
        GUI.Label(new Rect((Screen.width - textWidth) * 0.5f, Screen.height - textHeight, textWidth, textHeight), hitText, style);
    }

    public virtual void Update()
    {
        // lastTime starts at 0, so the first toggle waits until Time.time reaches 0.8; after a
        // swap at 1.6, the next one comes at 2.4 or later.
        if (Time.time - lastTime < 0.8f) return;
        SwapText();
        lastTime = Time.time;
    }

    public virtual void SwapText()
    {
        // Empty text becomes the restart prompt and any other text becomes empty. After Loading
        // the text stays fixed.
        if (!loading)
            if (hitText == string.Empty)
                hitText = "Press Enter to restart.";
            else
                hitText = string.Empty;
    }

    public virtual void Loading()
    {
        loading = true;
        hitText = "Loading...";
    }

    public virtual void Main()
    {
    }

}
