using System;
using UnityEngine;

[Serializable]
public class FadeIn : MonoBehaviour
{
    public IntroBox introBox;
    public global::UnityEngine.Camera camera1;
    public IntroHint introHint;
    public PrinenexText prinenexText;
    public Titles titleText;

    public virtual void Start()
    {
        // The scene name decides which text component is fetched. Any other scene needs both
        // IntroBox and IntroHint on the same object.
        if (global::UnityEngine.Application.loadedLevelName == "ScenePrinenex")
            prinenexText = (global::PrinenexText)(global::UnityEngine.GameObject.Find("Proust").GetComponent(typeof(global::PrinenexText)));
        else if (global::UnityEngine.Application.loadedLevelName == "Titles")
            titleText = (global::Titles)(global::UnityEngine.GameObject.Find("Proust").GetComponent(typeof(global::Titles)));
        else
        {
            introBox = (global::IntroBox)(global::UnityEngine.GameObject.Find("Proust").GetComponent(typeof(global::IntroBox)));
            introHint = (global::IntroHint)(global::UnityEngine.GameObject.Find("Proust").GetComponent(typeof(global::IntroHint)));
        }
        // LoseCam is looked up and enabled in every scene, so each scene needs an object of that
        // name with a camera.
        camera1 = global::UnityEngine.GameObject.Find("LoseCam").camera;
        camera1.enabled = true;
        // Repeats the scene test so only the components fetched above are enabled.
        if (global::UnityEngine.Application.loadedLevelName == "ScenePrinenex")
            prinenexText.enabled = true;
        else if (global::UnityEngine.Application.loadedLevelName == "Titles")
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
