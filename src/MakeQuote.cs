/*
 * Shows a randomly chosen quote centred on screen and fades it in. RandomizeQuotes picks one of
 * thirteen stored strings. It runs from Awake, Start and on each level load, so any of these calls
 * can change the quote that is shown. The label alpha climbs toward 1 each frame and snaps to 1
 * once it reaches 0.95. hitText is never drawn here.
 */
using System;
using UnityEngine;

[Serializable]
public class MakeQuote : MonoBehaviour
{
    public GUIStyle style;
    private string quoteText;
    public float textWidth;
    public float textHeight;
    public string hitText;
    public float alpha;
    public bool fadedIn;
    private string text1;
    private string text2;
    private string text3;
    private string text4;
    private string text5;
    private string text6;
    private string text7;
    private string text8;
    private string text9;
    private string text10;
    private string text11;
    private string text12;
    private string text13;

    public MakeQuote()
    {
        // The starting text is the same string as text3, and it is replaced as soon as Awake calls
        // RandomizeQuotes.
        quoteText = "“True paradises are paradises lost.”\n – Marcel Proust";
        textWidth = 875;
        textHeight = 600;
        hitText = "Press Enter to restart.";
        // text1 through text13 map one to one onto the values 1 to 13 that RandomizeQuotes draws.
        text1 = "“We only like that which we don't wholly possess.”\n – Marcel Proust";
        text2 = "“There is no such thing as an easy success, nor is failure ever final.”\n – Marcel Proust";
        text3 = "“True paradises are paradises lost.”\n – Marcel Proust";
        text4 = "“Journey is a string of irreparable losses.”\n – Paul Nizan";
        text5 = "“Die fighting suits the soldier better than being free in flight.”\n – Miguel de Cervantès";
        text6 = "“Fleeing is but a detour. If the detour can be beneficial, it is useless most of the time.”\n – Denis Bélanger";
        text7 = "“A trace that can't be erased is not a trace.”\n – Jacques Derrida";
        text8 = "“The only true journey wouldn't be to go towards new landscapes, but to have different eyes.”\n– Marcel Proust";
        text9 = "“Every exit is an entry point to someplace else.”\n– Tom Stoppard";
        text10 = "“Between pain and nothingness, I'd rather have pain.”\n– William Faulkner";
        text11 = "“Going up, down, coming, going, man does so much he disappears eventually.”\n –Raymond Queneau";
        text12 = "“An exit is an entry point you go through the other way.”\n – Boris Vian";
        text13 = "“A solution that destroys you is worth more than any uncertainty.”\n – Boris Vian";
    }

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so quote is 1 to 13 and each has the same
    /// chance. The modulo leaves 1 to 13 unchanged, so the last branch matters only if the range
    /// grows.
    /// </summary>
    public virtual void RandomizeQuotes()
    {
        int quote = UnityEngine.Random.Range(1, 14) % 14;
        // For example, a draw of 7 gives 7 % 14 = 7, which selects text7.
        if (quote == 1)
            quoteText = text1;
        else if (quote == 2)
            quoteText = text2;
        else if (quote == 3)
            quoteText = text3;
        else if (quote == 4)
            quoteText = text4;
        else if (quote == 5)
            quoteText = text5;
        else if (quote == 6)
            quoteText = text6;
        else if (quote == 7)
            quoteText = text7;
        else if (quote == 8)
            quoteText = text8;
        else if (quote == 9)
            quoteText = text9;
        else if (quote == 10)
            quoteText = text10;
        else if (quote == 11)
            quoteText = text11;
        else if (quote == 12)
            quoteText = text12;
        else if (quote == 13)
            quoteText = text13;
        else
            quoteText = text3;
    }

    /// <summary>
    /// Picks a fresh quote whenever Unity reports that a level has finished loading.
    /// </summary>
    public virtual void OnLevelWasLoaded()
    {
        RandomizeQuotes();
    }

    public virtual void Awake()
    {
        RandomizeQuotes();
    }

    public virtual void Start()
    {
        // Draws a second time, so whenever Start runs it replaces the quote chosen in Awake.
        RandomizeQuotes();
    }

    public virtual void OnGUI()
    {
        GUI.skin.label = style;
        GUI.skin.font = (Font)(Resources.Load("Helvetica Neue Light"));
        Color guiColor = GUI.color;
        guiColor.a = alpha;
        GUI.color = guiColor;
        // Centres the label horizontally and raises it 37.5 pixels above vertical centre. With the
        // defaults of 875 by 600 on a 1920 by 1080 screen, it starts at (522.5, 202.5).
        GUI.Label(new Rect((Screen.width - textWidth) * 0.5f, (Screen.height - textHeight - 75) * 0.5f, textWidth, textHeight), quoteText, style);
    }

    public virtual void Update()
    {
        if (!fadedIn)
        {
            // At Time.time 50 the factor is 0.5, which halves the gap to 1 each frame. From 100
            // on, Lerp clamps the factor to 1 and alpha reaches 1 at once.
            alpha = Mathf.Lerp(alpha, 1f, (0.01f * Time.time));
            if (alpha < 0.95f) return;
            alpha = 1f;
            fadedIn = true;
        }
    }

    public virtual void Main()
    {
    }

}
