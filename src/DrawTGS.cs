/*
 * Each GUI pass shows the cursor and draws the TGS resource as a 150-pixel square, 3 pixels above
 * the bottom-left corner.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawTGS : MonoBehaviour {

	public GUIStyle style;
	private Texture2D image;
	
	public void OnGUI ()
	{
		Screen.showCursor = true;
		GUI.Label (new Rect (4, Screen.height - 150 - 3, 150, 150), (Texture)Resources.Load ("TGS"), style);
	}

	public void Start ()
	{
	}

	public void Update ()
	{
	}
}
