/*
 * Fades a centred title in and then out, then loads the next scene in build order.
 */
using System;
using UnityEngine;

[Serializable]
public class PrinenexText : MonoBehaviour {

	public GUIStyle style;
	public string fpsText = "Northfield academy of play and moving pictures";
	public float textWidth = 875;
	public float textHeight = 600;
	public float alpha;
	public bool dafuq;
	public bool fadedIn;
	
	public void OnGUI ()
	{
		GUI.skin.label = style;
		// Replaces the field on every GUI call, so the inspector value is never shown.
		fpsText = "Northfield Academy of Play and Moving Pictures";
			Color color = GUI.color;
			color.a = alpha;
			GUI.color = color;
			GUI.Label (new Rect ((Screen.width - textWidth) * 0.5f, (Screen.height - textHeight - 65) * 0.5f, textWidth, textHeight), fpsText, style);
	}

	public void Update ()
	{
		if (!fadedIn) {
			// The Lerp factor grows with time since startup, so the fade speeds up. At Time.time
			// 10, each frame closes 8% of the gap, and from 125 seconds on the jump is immediate.
			alpha = Mathf.Lerp (alpha, 1f, 0.008f * Time.time);
			if (alpha >= 0.95f) {
				alpha = 1;
				fadedIn = true;
			}
		}
		// This is a separate if, not an else, so the fade-out starts in the same frame that
		// fadedIn is set.
		if (fadedIn) {
			alpha = Mathf.Lerp (alpha, 0f, 0.008f * Time.time);
			if (alpha <= 0.05f) {
				alpha = 0;
				Application.LoadLevel (Application.loadedLevel + 1);
			}
		}
	}
}
