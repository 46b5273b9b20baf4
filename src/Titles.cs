/*
 * Draws a centred block of credits text and fades it in, holds it for 200 frames, fades it out,
 * and then loads the next scene in build order. Update moves the alpha through three phases
 * tracked by wait and fadedIn, and OnGUI reads that alpha on every draw.
 */
using UnityEngine;
[System.Serializable]
public class Titles : MonoBehaviour
{
    public GUIStyle style;
    public string fpsText = "Réalisateur :\nAlex Morrow\n\nDirecteur de la photographie:\nJordan Blake\n\nIngénieur du son:\nRobin Hale";
    public float textWidth = 875;
    public float textHeight = 600;
    public float alpha;
    public bool dafuq;
    public bool fadedIn;
    public bool wait;
    private int counter;
    public virtual void OnGUI()
    {
        GUI.skin.label = style;
        fpsText = "Director:\nAlex Morrow\n\nDirector of Photography:\nJordan Blake\n\nSound Engineer:\nRobin Hale\n\nSpecial Thanks:\nCasey Rivers, Sam Dalton";
        Color guiColor = GUI.color;
        guiColor.a = alpha;
        GUI.color = guiColor;
        // The box is centred horizontally and raised 32.5 px above the vertical centre, so on a
        // 1920x1080 screen its corner is at (522.5, 207.5).
        GUI.Label(new Rect((Screen.width - textWidth) * 0.5f, (Screen.height - textHeight - 65) * 0.5f, textWidth, textHeight), fpsText, style);
        
    }
    public virtual void Update()
    {
        if(!fadedIn)
        {
            // The lerp fraction is 0.01 times the seconds since the game started, so fades speed
            // up over time. At Time.time 10, each frame closes 10% of the gap, and from 100 s on
            // alpha reaches its target in one frame.
            alpha = Mathf.Lerp(alpha, 1, 0.01f * Time.time);
            if(alpha >= 0.95f)
            {
                alpha = 1;
                wait = true;
            }
        }
        if(wait)
        {
            counter++;
            // This counts frames, not seconds, so the hold lasts longer at lower frame rates.
            if(counter >= 200)
            {
                wait = false;
                fadedIn = true;
            }
        }
        if(fadedIn)
        {
            alpha = Mathf.Lerp(alpha, 0, 0.01f * Time.time);
            if(alpha <= 0.05f)
            {
                alpha = 0;
                Application.LoadLevel(Application.loadedLevel + 1);
            }
        }
    }
}
