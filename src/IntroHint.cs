/*
 * Draws a blinking start prompt at the bottom centre of the screen and, while Return is held,
 * loads the next scene in build order. The text toggles about every 0.8 seconds until Loading
 * fixes it.
 */
using System;
using UnityEngine;

[Serializable]
public class IntroHint : MonoBehaviour
{
    public GUIStyle style;
    public string hitText;
    public float textWidth;
    public float textHeight;
    private bool loading;
    private float lastTime;

    public IntroHint()
    {
        hitText = "Press Enter to start.";
        textWidth = 875;
        textHeight = 100;
    }

    public virtual void OnGUI()
    {
        textHeight = 100;
        GUI.skin.label = style;
        GUI.skin.font = (Font)(Resources.Load("Helvetica Neue Light"));
        GUI.Label(new Rect((Screen.width - textWidth) * 0.5f, Screen.height - textHeight, textWidth, textHeight), hitText, style);
    }

    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Return))
        {
            Loading();
            // loadedLevel + 1 is the next scene by build index; from scene 0, this loads scene 1.
            // Loading is called first so the prompt reads "Loading..." while the load proceeds.
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        if (Time.time - lastTime < 0.8f) return;
        SwapText();
        lastTime = Time.time;
    }

    public virtual void SwapText()
    {
        // Flips between the start prompt and empty text. Once Loading has run, the text no longer
        // changes.
        if (!loading)
            if (hitText == string.Empty)
                hitText = "Press Enter to start.";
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
