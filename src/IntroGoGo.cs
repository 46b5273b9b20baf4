/*
 * Drives a clickable object in the intro scene. Start caches scene objects, and the first Update
 * turns off the player's controller, camera and audio listener, turns off YeahCamera and tints the
 * skybox red. Hovering shows a light and a text. A press followed by a release either quits the
 * application or, on the object named "Crystal 02", flies the intro camera to the object while the
 * music fades out. When the flight completes, DoThings hands control to the player and cross-fades
 * from the intro camera to YeahCamera.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class IntroGoGo : MonoBehaviour
{
    public Light light1;
    public GameObject text1;
    private Camera introCamera;
    private vp_FPSController controller;
    private GameObject drawTGS;
    private Camera cameraPlayer;
    private fxFadable music;
    private bool hasStarted;
    public bool myVar;
    private AudioListener listener1;
    /// <summary>
    /// Guards the one-time setup in the first Update so that it does not run again on later frames.
    /// </summary>
    private bool isSet;
    public Camera camera1;
    public Camera camera2;
    public float fadeTime;
    public AnimationCurve curve;
    private bool inProgress;
    private bool swap;
    private ScreenWipe screenWipe;
    private vp_FPSPlayer thePlayer;
    public GameObject objToDisable;
    public GameObject[] myArray;
    private Camera yeahCamera;
    private bool wasDown;
    private vp_FPSController theController;
    private DrawCrystals drawCrystals;

    public IntroGoGo()
    {
        fadeTime = 15f;
    }

    public virtual void Start()
    {
        music = (fxFadable)GameObject.Find("soundFx_portal_loop_intro").GetComponent(typeof(fxFadable));
        screenWipe = (ScreenWipe)GameObject.Find("CamManager").GetComponent(typeof(ScreenWipe));
        drawCrystals = (DrawCrystals)GameObject.Find("DrawCrystals").GetComponent(typeof(DrawCrystals));
        yeahCamera = GameObject.Find("YeahCamera").camera;
        cameraPlayer = GameObject.Find("FPSCamera").camera;
        drawTGS = GameObject.Find("DrawTGS");
        introCamera = GameObject.Find("IntroCamera").camera;
        controller = (vp_FPSController)GameObject.Find("Player").GetComponent(typeof(vp_FPSController));
        thePlayer = (vp_FPSPlayer)GameObject.Find("Player").GetComponent(typeof(vp_FPSPlayer));
        theController = (vp_FPSController)GameObject.Find("Player").GetComponent(typeof(vp_FPSController));
        Screen.showCursor = true;
        light1.enabled = false;
        text1.renderer.enabled = false;
        // The listener is taken from the player camera so it can be muted during the intro and
        // switched back on in DoThings.
        listener1 = (AudioListener)cameraPlayer.gameObject.GetComponent(typeof(AudioListener));
    }

    public virtual void OnMouseEnter()
    {
        light1.enabled = true;
        text1.renderer.enabled = true;
    }

    public virtual void OnMouseExit()
    {
        light1.enabled = false;
        text1.renderer.enabled = false;
    }

    public virtual void Update()
    {
        // Runs on the first frame only. The player's controller, camera and listener stay off
        // until DoThings enables them again.
        if (!isSet)
        {
            theController.enabled = false;
            listener1.enabled = false;
            cameraPlayer.enabled = false;
            isSet = true;
            yeahCamera.enabled = false;
            RenderSettings.skybox.SetColor("_Tint", new Color(0.5372549f, 0f, 0f));
        }
        // If the cursor is hidden while hasStarted is still false, as OnMouseDown does, the next
        // frame shows it once more and marks the intro as started.
        if (!Screen.showCursor && !hasStarted)
        {
            hasStarted = true;
            Screen.showCursor = true;
        }
    }

    public virtual void OnMouseDown()
    {
        // wasDown ties each release to a press this object received, so a second press before the
        // release is ignored.
        if (wasDown) return;
        collider.enabled = false;
        wasDown = true;
        Screen.showCursor = false;
    }

    public virtual void OnMouseUp()
    {
        if (!wasDown) return;
        collider.enabled = false;
        wasDown = false;
        hasStarted = true;
        light1.enabled = false;
        text1.renderer.enabled = false;
        Screen.showCursor = false;
        // Only the object named "Crystal 02" starts the intro. A release on any other object
        // carrying this script quits the application.
        if (gameObject.name == "Crystal 02")
        {
            // Moves the intro camera linearly to this object's position in 5 seconds, facing the
            // object, then calls DoThings on this object. The music fades to silence over the same
            // 5 seconds.
            Hashtable options = new Hash();
            options.Add("position", gameObject.transform.position);
            options.Add("time", 5);
            options.Add("easetype", iTween.EaseType.linear);
            options.Add("looktarget", gameObject);
            options.Add("orienttopath", true);
            options.Add("oncompletetarget", gameObject);
            options.Add("oncomplete", "DoThings");
            iTween.MoveTo(introCamera.gameObject, options);
            music.fadeTo(0f, 5f);
        }
        else Application.Quit();
    }

    public virtual void DoThings()
    {
        myVar = true;
        controller.enableController = true;
        thePlayer.m_LockCursor = true;
        drawTGS.active = false;
        RenderSettings.skybox.SetColor("_Tint", new Color(0.5372549f, 0.5372549f, 0.5372549f));
        ((AudioListener)introCamera.GetComponent(typeof(AudioListener))).enabled = false;
        // Audio moves from the intro camera's listener, just disabled, to the player camera's
        // listener.
        listener1.enabled = true;
        // Destroys every object assigned in myArray; an empty array destroys nothing.
        for (int i = 0; i < myArray.Length; i++)
            UnityEngine.Object.Destroy(myArray[i]);
        cameraPlayer.enabled = true;
        yeahCamera.enabled = true;
        introCamera.enabled = true;
        theController.enabled = true;
        // StartCoroutine runs DoFade up to its first yield before returning, so CrossFade has
        // already received the intro camera when the next line disables it.
        StartCoroutine(DoFade());
        introCamera.enabled = false;
        drawCrystals.enabled = true;
    }

    public virtual IEnumerator DoFade()
    {
        // inProgress drops any call made while a fade is running; it is cleared only after
        // CrossFade finishes.
        if (inProgress) yield break;
        inProgress = true;
        swap = !swap;
        // Fixes the fade direction, from the intro camera (camera2) to YeahCamera (camera1) over 2
        // seconds, whatever the inspector had assigned.
        camera2 = introCamera;
        camera1 = yeahCamera;
        yield return StartCoroutine(screenWipe.CrossFade(camera2, camera1, 2f));
        inProgress = false;
    }

    public virtual void Main()
    {
    }

}
