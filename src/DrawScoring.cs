/*
 * Exposes a GUI style, restart texts, text size fields and a CameraGeneral reference in the
 * inspector. Its Start, OnGUI and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawScoring : MonoBehaviour {

	public GUIStyle style;
	public string hitText = "Press Enter to restart.";
	public string hitText2 = "Press Enter to restart.";
	public float textWidth = 875;
	public float textHeight = 100;
	private bool loading;
	public CameraGeneral cameraGeneral;
	private bool doneAlready;
	
	public void Start ()
	{
	}

	public void OnGUI ()
	{
	}

	public void Update ()
	{
	}
}
