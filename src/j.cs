/*
 * When Gopath is called, flies this object along the "GoFlyover" iTween path. It then shows the
 * scoring and hint and waits for Return to reload the scene. Update turns the object toward
 * objectLool on every frame. Gopath hides the crystal display during the flight, and TheEnd shows
 * it again along with the DrawScoring component on this object.
 */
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
        drawCrystals = (DrawCrystals)GameObject.Find("DrawCrystals").GetComponent(typeof(DrawCrystals));
        hint = (Hint)GameObject.Find("Proust").GetComponent(typeof(Hint));
    }

    public virtual void Gopath()
    {
        winning = true;
        camera.enabled = true;
        drawCrystals.enabled = false;
        Hashtable args = new Hash();
        args.Add("path", iTweenPath.GetPath("GoFlyover"));
        args.Add("movetopath", false);
        // The 25-second flight eases in quadratically, starting slow and speeding up. Orientation
        // comes from LookUpdate in Update rather than from the path.
        args.Add("time", 25);
        args.Add("easetype", iTween.EaseType.easeInQuad);
        args.Add("orienttopath", false);
        args.Add("oncomplete", "TheEnd");
        iTween.MoveTo(gameObject, args);
    }

    public virtual void Update()
    {
        // Runs every frame, including before Gopath, so the object keeps facing objectLool
        // throughout the flight.
        iTween.LookUpdate(gameObject, objectLool.transform.position, 0.005f);
        // hasWon is set only by TheEnd, so Return does nothing until the flight has finished.
        if (hasWon && Input.GetKey(KeyCode.Return))
        {
            hint.Loading();
            Eh();
        }
    }

    public virtual void TheEnd()
    {
        ((DrawScoring)this.gameObject.GetComponent(typeof(DrawScoring))).enabled = true;
        hint.enabled = true;
        drawCrystals.enabled = true;
        hasWon = true;
    }

    public virtual void Main()
    {
    }

    public virtual void Eh()
    {
        // Reloads the current scene by its build index.
        Application.LoadLevel(Application.loadedLevel);
    }

}
