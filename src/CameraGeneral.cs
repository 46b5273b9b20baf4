/*
 * Tracks world health and drives the camera's screen effects. Awake caches the Vignetting,
 * VortexEffect and NoiseEffect components, the Player and the music manager, and resets the skybox
 * tint. DamageWorld lowers health, recomputes healthPercent and darkens the tint. Update switches
 * noise on or off through coroutines that follow the music manager's state. soundFade keeps a new
 * switch from starting while one is still waiting.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CameraGeneral : MonoBehaviour {

	[NonSerialized]
	public PlayerScript player;
	public int worldHealth;

	private Color skyboxColor;
	public int initialHealth;
	private int startWorldHealth;
	private int lastUpdateHealth;
	public float healthPercent = 1f;
	public float skyColorSpeed = 0.0001f;
	public Vignetting vignetting;
	public VortexEffect vortexEffect;
	public NoiseEffect noise;
	public bool noiseOn;
	public float chromaticAberrationMax = 37.55f;
	public float vortexAngleMax = 22.7f;
	public float blurMax = 0.65f;
	public float blurSpreadMax = 2;
	private bool firstUpdate = true;
	
	public void Awake ()
	{
		healthPercent = 1f;
		vignetting = (Vignetting)GetComponent (typeof(Vignetting));
		vortexEffect = (VortexEffect)GetComponent (typeof(VortexEffect));
		noise = (NoiseEffect)GetComponent (typeof(NoiseEffect));
		RenderSettings.skybox.SetColor ("_Tint", new Color (0.5372549f, 0.5372549f, 0.5372549f));
		skyboxColor = new Color (0.5372549f, 0.5372549f, 0.5372549f);
		player = (PlayerScript)GameObject.Find ("Player").GetComponent (typeof(PlayerScript));
		musicMan = (musicManager)GameObject.Find ("musicMan").GetComponent (typeof(musicManager));
	}

	public void Start ()
	{
		RenderSettings.skybox.SetColor ("_Tint", new Color (0.5372549f, 0.5372549f, 0.5372549f));
		// Start runs after the scene's Awake calls, so the amounts CalculateHealth adds in Awake
		// are included in initialHealth.
		initialHealth = worldHealth;
	}

	public void OnLevelWasLoaded ()
	{
		RenderSettings.skybox.SetColor ("_Tint", new Color (0.5372549f, 0.5372549f, 0.5372549f));
		skyboxColor = new Color (0.5372549f, 0.5372549f, 0.5372549f);
	}

	public void CallPlayerDisplay ()
	{
	}

	public void Update ()
	{	
		// Sets the tint again on the first frame, after every Start has run.
		if (firstUpdate) {
			firstUpdate = false;
			RenderSettings.skybox.SetColor ("_Tint", new Color (0.5372549f, 0.5372549f, 0.5372549f));
		}

		// TurnNoise sets soundFade before its first wait and clears it after half of fadeTime, so
		// at most one switch waits at a time.
		if (!soundFade && !musicMan.beatStarted) {
			if (musicMan.volInfectedGlobal == 1) {
				StartCoroutine (TurnNoise (true));
			} else {
				StartCoroutine (TurnNoise (false));
			}
		} else if (musicMan.beatStarted) {
			// While beatStarted holds, this starts a NoiseAgain coroutine each frame and makes
			// chromatic aberration follow bass amplitude, e.g. 0.1 * 350 = 35.
			noiseOn = true;
			noise.enabled = true;
			StartCoroutine (NoiseAgain ());
			vignetting.chromaticAberration = 350 * musicMan.bassAmp;
			Debug.Log (vignetting.chromaticAberration);
		}
	}

	public bool soundFade;
	public musicManager musicMan;

	public IEnumerator TurnNoise (bool on)
	{
		soundFade = true;

		if (on) {
			yield return new WaitForSeconds (musicMan.fadeTime / 2);
			noise.enabled = true;
			soundFade = false;
		} else {
			yield return new WaitForSeconds (musicMan.fadeTime / 2);
			noise.enabled = false;
			soundFade = false;
		}
	}

	public IEnumerator NoiseAgain ()
	{
		yield return new WaitForSeconds (0.25f);
		noise.enabled = true;
		soundFade = false;
	}

	/// <summary>
	/// Turning on waits half of fadeTime and pushes the vignetting values to their maximums.
	/// Turning off waits a random time between lower and higher.
	/// </summary>
	public IEnumerator TurnNoise (bool on, float lower, float higher)
	{
		soundFade = true;
		float waitTime = UnityEngine.Random.Range (lower, higher);

		if (on) {
			yield return new WaitForSeconds (musicMan.fadeTime / 2);
			vignetting.chromaticAberration = chromaticAberrationMax;
			vignetting.blur = blurMax;
			vignetting.blurSpread = blurSpreadMax;
			noise.enabled = true;
			noiseOn = true;
			soundFade = false;
		} else {
			yield return new WaitForSeconds (waitTime);
			noise.enabled = false;
			noiseOn = false;
			soundFade = false;
		}
	}

	public void DamageWorld ()
	{
		worldHealth--;
		// For example, with initialHealth 200 and worldHealth 150, this gives 0.75.
		healthPercent = worldHealth * 1f / initialHealth * 1f;
		// Each point of damage takes skyColorSpeed from green and blue but not red, so the tint
		// drifts toward red.
		skyboxColor.g = skyboxColor.g - skyColorSpeed;
		skyboxColor.b = skyboxColor.b - skyColorSpeed;
		RenderSettings.skybox.SetColor ("_Tint", skyboxColor);
	}

	public void DamageWorld (int minus)
	{
		worldHealth -= minus;
		healthPercent = worldHealth * 1f / initialHealth * 1f;
		// Darkens by skyColorSpeed for each point removed, matching minus single-point calls.
		skyboxColor.g = skyboxColor.g - skyColorSpeed * (minus);
		skyboxColor.b = skyboxColor.b - skyColorSpeed * (minus);
		RenderSettings.skybox.SetColor ("_Tint", skyboxColor);
	}
}
