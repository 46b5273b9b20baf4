/*
 * On start, fetches the text component on the "Proust" object that fits the loaded scene and
 * enables it, along with the "LoseCam" camera. The scene name selects one of three cases. The
 * "ScenePrinenex" scene gets PrinenexText, the "Titles" scene gets Titles, and every other scene
 * gets both IntroBox and IntroHint. Update and Main are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeIn : MonoBehaviour
{
    public IntroBox introBox;
    public Camera camera1;
    public IntroHint introHint;
    public PrinenexText prinenexText;
    public Titles titleText;

    public virtual void Start()
    {
        if (Application.loadedLevelName == "ScenePrinenex")
            prinenexText = (PrinenexText)GameObject.Find("Proust").GetComponent(typeof(PrinenexText));
        else if (Application.loadedLevelName == "Titles")
            titleText = (Titles)GameObject.Find("Proust").GetComponent(typeof(Titles));
        else
        {
            introBox = (IntroBox)GameObject.Find("Proust").GetComponent(typeof(IntroBox));
            introHint = (IntroHint)GameObject.Find("Proust").GetComponent(typeof(IntroHint));
        }
        camera1 = GameObject.Find("LoseCam").camera;
        camera1.enabled = true;
        // Repeats the scene test from the lookup above so that each branch enables only the
        // components it fetched there.
        if (Application.loadedLevelName == "ScenePrinenex")
            prinenexText.enabled = true;
        else if (Application.loadedLevelName == "Titles")
            titleText.enabled = true;
        else
        {
            introBox.enabled = true;
            introHint.enabled = true;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

}
