using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class j : MonoBehaviour
{
    public GameObject objectLool;
    public bool winning;
    private Hint hint;
    private bool hasWon;
    private DrawCrystals drawCrystals;

    public virtual void Start()
    {
        drawCrystals = (global::DrawCrystals)(global::UnityEngine.GameObject.Find("DrawCrystals").GetComponent(typeof(global::DrawCrystals)));
        hint = (global::Hint)(global::UnityEngine.GameObject.Find("Proust").GetComponent(typeof(global::Hint)));
    }

    /// <summary>
    /// Win sequence: this object's camera follows the GoFlyover path for 25 seconds, then iTween
    /// calls TheEnd on it.
    /// </summary>
    public virtual void Gopath()
    {
        winning = true;
        camera.enabled = true;
        // The crystal display is hidden during the flyover and shown again in TheEnd.
        drawCrystals.enabled = false;
        Hashtable args;
        args = new global::Boo.Lang.Hash();
        args.Add("path", global::iTweenPath.GetPath("GoFlyover"));
        args.Add("movetopath", false);
        args.Add("time", 25);
        args.Add("easetype", global::iTween.EaseType.easeInQuad);
        args.Add("orienttopath", false);
        args.Add("oncomplete", "TheEnd");
        iTween.MoveTo(gameObject, args);
    }

    public virtual void Update()
    {
        // Turns slowly toward the target every frame, before and during the flyover.
        iTween.LookUpdate(gameObject, objectLool.transform.position, 0.005f);
        // Enter restarts only after TheEnd has set hasWon.
        if (hasWon && Input.GetKey(KeyCode.Return))
        {
            hint.Loading();
            Eh();
        }
    }

    public virtual void TheEnd()
    {
        ((global::DrawScoring)(this.gameObject.GetComponent(typeof(global::DrawScoring)))).enabled = true;
        hint.enabled = true;
        drawCrystals.enabled = true;
        hasWon = true;
    }

    public virtual void Main()
    {
    }

    public virtual void Eh()
    {
        global::UnityEngine.Application.LoadLevel(global::UnityEngine.Application.loadedLevel);
    }

}
