/*
 * Triggers the lose state when a collider named "Player" enters this trigger. Start caches the
 * quote and hint on "Proust", the screen wipe, the music manager and both cameras, then hides the
 * quote and hint. GoLose enables the lose camera, quote and hint, notifies the music manager and
 * cross-fades from the player camera. After that, holding Return reloads the current scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Lose : MonoBehaviour
{
    public Camera camera1;
    public Camera camera2;
    public float fadeTime;
    public AnimationCurve curve;
    private bool inProgress;
    private bool swap;
    private ScreenWipe screenWipe;
    private musicManager musicMan;
    public bool doDetectShit;
    public MakeQuote makeQuote;
    public Hint hint;

    public Lose()
    {
        fadeTime = 0.001f;
    }

    public virtual void Start()
    {
        makeQuote = (MakeQuote)GameObject.Find("Proust").GetComponent(typeof(MakeQuote));
        hint = (Hint)GameObject.Find("Proust").GetComponent(typeof(Hint));
        screenWipe = (ScreenWipe)GameObject.Find("CamManager").GetComponent(typeof(ScreenWipe));
        musicMan = (musicManager)GameObject.Find("musicMan").GetComponent(typeof(musicManager));
        camera2 = GameObject.Find("FPSCamera").camera;
        camera1 = GameObject.Find("LoseCam").camera;
        makeQuote.enabled = false;
        hint.enabled = false;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.name == "Player") GoLose();
    }

    public virtual void GoLose()
    {
        Debug.Log("LOSING");
        camera1.enabled = true;
        // From here on, Update watches for Return.
        doDetectShit = true;
        makeQuote.enabled = true;
        hint.enabled = true;
        musicMan.onLose();
        StartCoroutine(DoFade());
    }

    public virtual IEnumerator DoFade()
    {
        // A second GoLose while the fade is running does not start another fade.
        if (inProgress) yield break;
        inProgress = true;
        swap = !swap;
        // Waits for the end of the frame before fading. The player camera is disabled only after
        // the 2-second CrossFade has completed.
        yield return new WaitForEndOfFrame();
        yield return StartCoroutine(screenWipe.CrossFade(camera2, camera1, 2f));
        inProgress = false;
        camera2.enabled = false;
    }

    public virtual void Update()
    {
        if (doDetectShit && Input.GetKey(KeyCode.Return))
        {
            hint.Loading();
            // Resets the skybox tint to grey, then reloads the same scene by its build index.
            RenderSettings.skybox.SetColor("_Tint", new Color(0.5372549f, 0.5372549f, 0.5372549f));
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public virtual void Main()
    {
    }

}
