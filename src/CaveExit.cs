/*
 * Controls the player's exit from the cave. Start caches scene objects, hides caveClose, and turns
 * bloom on only above quality level 3. While doCalculate holds, Update sets the bloom intensity
 * from the player's z distance to this object. When the player enters the trigger, it shows
 * caveClose, stops the distance tracking, disables YeahCamera, and starts the wind, music and rock
 * sounds. Bloom then drops by 0.24 per frame until it switches off.
 */
using System;
using UnityEngine;

[Serializable]
public class CaveExit : MonoBehaviour {

	public GameObject caveClose;
	private bool reduceIntensity;
	private BloomAndLensFlares bloom;
	public Light light1;
	public Light light2;
	public float zDistance;
	private bool doCalculate = true;
	private GameObject player;
	private bool goLight;
	private Camera yeahCamera;
	private Camera fpsCamera;
	private bool begin = true;
	private GameObject grotte;
	public GameObject flipped;
	private bool doBloomEffect;
	private AudioSource soundFx_rock_falling;
	private fxFadable windLoop;
	private musicManager musicMan;
	
	public void Start ()
	{
		// Quality levels 4 and up turn on the bloom effect.
		if (QualitySettings.GetQualityLevel () > 3) {
			doBloomEffect = true;
		} else {
			doBloomEffect = false;
		}

		grotte = GameObject.Find ("Grotte001");
		light1.intensity = 1;
		light2.intensity = 1;
		yeahCamera = GameObject.Find ("YeahCamera").camera;
		if (yeahCamera.GetComponent (typeof(AudioListener))) {
			((AudioListener)yeahCamera.GetComponent (typeof(AudioListener))).enabled = false;
		}
		player = GameObject.Find ("Player");
		bloom = (BloomAndLensFlares)player.transform.FindChild ("FPSCamera").GetComponent (typeof(BloomAndLensFlares));
		bloom.bloomIntensity = 0;
		if (doBloomEffect) {
			bloom.enabled = true;
		} else {
			bloom.enabled = false;
		}
		caveClose.collider.enabled = false;
		caveClose.renderer.enabled = false;
		caveClose.active = false;
		windLoop = (fxFadable)GameObject.Find ("soundFx_air_loop").GetComponent (typeof(fxFadable));
		musicMan = (musicManager)GameObject.Find ("musicMan").GetComponent (typeof(musicManager));
		soundFx_rock_falling = (AudioSource)GameObject.Find ("soundFx_rock_falling").GetComponent (typeof(AudioSource));
	}

	public void OnTriggerEnter (Collider hit)
	{
		if (hit.name == "Player") {
			caveClose.collider.enabled = true;
			caveClose.renderer.enabled = true;
			caveClose.active = true;
			doCalculate = false;
			// Moves the cave object to layer 0, the default layer.
			grotte.layer = 0;
			yeahCamera.enabled = false;
			if (doBloomEffect) {
				bloom.enabled = true;
			}
			reduceIntensity = true;
			goLight = true;
			windLoop.fadeIn (3f);
			musicMan.play ();
			soundFx_rock_falling.Play ();
		}
	}
		
	public void Update ()
	{
		// Deactivates caveClose again on the first frame after Start.
		if (begin) {
			caveClose.active = false;
			begin = false;
		}

		if (doCalculate) {
			zDistance = Mathf.Abs (Mathf.Abs (player.transform.position.z) - Mathf.Abs (transform.position.z));

			if (doBloomEffect) {
				// Works out to player z / (8 * zDistance). For example, player z 40 and zDistance
				// 10 give 40 / 80 = 0.5, and the value rises as the player nears the exit.
				bloom.bloomIntensity = 1 / (8 * zDistance / player.transform.position.z);
			}
		}
		

		if (bloom.enabled && reduceIntensity && doBloomEffect) {
			// From an intensity of 1, this reaches 0 in about five frames, then bloom switches off
			// and the fade stops.
			bloom.bloomIntensity -= 0.24f;
			if (bloom.bloomIntensity <= 0) {
				bloom.bloomIntensity = 0;
				reduceIntensity = false;
				bloom.enabled = false;
			}
		}
	}
}
