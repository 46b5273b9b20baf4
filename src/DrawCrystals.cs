/*
 * Draws three images in a row at the top left at a quarter of their size. Start caches the
 * Objective transform and its w component.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawCrystals : MonoBehaviour {

	public GUIStyle style;
	public Texture2D image1;
	public Texture2D image2;
	public Texture2D image3;
	private Transform objective;
	private w win;

	public void Start ()
	{
		objective = GameObject.Find ("Objective").transform;
		win = (w)objective.GetComponent (typeof(w));
	}

	public void OnGUI ()
	{
		GUI.Box (new Rect (20f, 9f, image1.width / 4, image1.height / 4), image1, style);
		// Each box sits a quarter of image1's width plus 4 pixels after the one before. For
		// example, a 256-wide image1 puts boxes at x = 20, 88 and 156.
		GUI.Box (new Rect (20 + image1.width / 4 + 4, 9f, image2.width / 4, image2.height / 4), image2, style);
		GUI.Box (new Rect (20 + image1.width / 4 + 4 + image1.width / 4 + 4, 9f, image3.width / 4, image3.height / 4), image3, style);
	}

	public void Update ()
	{
	}
}
