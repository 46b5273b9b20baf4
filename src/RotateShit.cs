/*
 * Places this obelisk at one of three random spots, spins it, and plays a camera flyover the first
 * time the player touches it. Awake picks a position and finds the player camera, the music
 * manager and the harp sound. Start picks the objective camera by this object's name.
 * OnTriggerEnter records the hint on the Objective's w and on DrawCrystals, greys the obelisk's
 * child renderers, stops the spin and fades out the music. It then starts CameraFlyover, which
 * cross-fades to the objective camera through ScreenWipe, holds for five seconds and fades back,
 * after which Return restores the player view.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RotateShit : MonoBehaviour
{
	private Camera cam1;

	private Camera cam2;

	private Camera cam3;

	private Camera cam4;

	private Camera myCam;

	private Camera playerCam;

	private bool doRotate;

	/// <summary>
	/// True during a flyover, which stops OnTriggerEnter from starting another one.
	/// </summary>
	private bool cameraRotate;

	private Transform objective;

	private musicManager musicMan;

	private AudioSource soundFx_harp_hint;

	private int rotateCounter;

	private w win;

	public Transform pos1;

	public Transform pos2;

	public Transform pos3;

	public Camera camera1;

	public Camera camera2;

	public float fadeTime;

	public AnimationCurve curve;

	private bool inProgress;

	private bool swap;

	private ScreenWipe screenWipe;

	public Transform target;

	/// <summary>
	/// While true, Update aims myCam at target and moves the camera every frame.
	/// </summary>
	private bool goMove;

	private float beginTime;

	private AudioListener listenerPlayer;

	private AudioListener listenerCam;

	private DrawCrystals drawCrystals;

	/// <summary>
	/// Selects which DrawCrystals slot (1 to 3) receives interfaceImage on contact. Any other value
	/// fills no slot.
	/// </summary>
	public int imageID;

	public Texture2D interfaceImage;

	private int counter;

	public RotateShit()
	{
		this.doRotate = true;
		this.fadeTime = 15f;
	}

	public virtual void Awake()
	{
		this.screenWipe = (ScreenWipe)GameObject.Find("CamManager").GetComponent(typeof(ScreenWipe));
		// The integer Random.Range excludes 4, so pick is 1, 2 or 3.
		int pick = UnityEngine.Random.Range(1, 4);
		if (pick == 1)
		{
			this.transform.position = this.pos1.position;
		}
		else if (pick == 2)
		{
			this.transform.position = this.pos2.position;
		}
		else if (pick == 3)
		{
			this.transform.position = this.pos3.position;
		}
		else
		{
			Debug.Log("Randomization of obelisk pos has gone south");
		}
		this.playerCam = (Camera)GameObject.Find("FPSCamera").GetComponent(typeof(Camera));
		this.musicMan = (musicManager)GameObject.Find("musicMan").GetComponent(typeof(musicManager));
		this.soundFx_harp_hint = (AudioSource)GameObject.Find("soundFx_harp_hint").GetComponent(typeof(AudioSource));
	}

	public virtual void Start()
	{
		this.objective = GameObject.Find("Objective").transform;
		this.win = (w)this.objective.GetComponent(typeof(w));
		this.drawCrystals = (DrawCrystals)GameObject.Find("DrawCrystals").GetComponent(typeof(DrawCrystals));
		// Only the names Obelisque01 to Obelisque03 select a camera, mapping to ObjectiveCamera1
		// to ObjectiveCamera3 under Objective.
		if (this.name == "Obelisque01")
		{
			this.myCam = this.objective.FindChild("ObjectiveCamera1").camera;
		}
		else if (this.name == "Obelisque02")
		{
			this.myCam = this.objective.FindChild("ObjectiveCamera2").camera;
		}
		else if (this.name == "Obelisque03")
		{
			this.myCam = this.objective.FindChild("ObjectiveCamera3").camera;
		}
		// camera1 and camera2 are the camera pair passed to ScreenWipe.CrossFade. myCam stays
		// disabled until a flyover starts.
		this.camera1 = this.myCam;
		this.camera2 = this.playerCam;
		this.myCam.enabled = false;
	}

	public virtual void RandomizeCameras()
	{
		// Tries one random slot among cam1 to cam3 and claims it by renaming its object to
		// "Taken". If that slot is already taken, myCam is left unchanged.
		int pick = UnityEngine.Random.Range(1, 4);
		if (pick == 1 && this.cam1.gameObject.name != "Taken")
		{
			this.myCam = this.cam1;
			this.cam1.gameObject.name = "Taken";
			this.myCam.enabled = false;
		}
		else if (pick == 2 && this.cam2.gameObject.name != "Taken")
		{
			this.myCam = this.cam2;
			this.cam2.gameObject.name = "Taken";
			this.myCam.enabled = false;
		}
		else if (pick == 3 && this.cam3.gameObject.name != "Taken")
		{
			this.myCam = this.cam3;
			this.cam3.gameObject.name = "Taken";
			this.myCam.enabled = false;
		}
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.name == "Player" && !this.cameraRotate)
		{
			// Disabling the trigger collider keeps this obelisk from being counted twice.
			this.collider.enabled = false;
			this.win.hintsFound++;
			if (this.imageID == 1)
			{
				this.drawCrystals.image1 = this.interfaceImage;
			}
			else if (this.imageID == 2)
			{
				this.drawCrystals.image2 = this.interfaceImage;
			}
			else if (this.imageID == 3)
			{
				this.drawCrystals.image3 = this.interfaceImage;
			}
			foreach (Transform child in this.gameObject.transform)
			{
				if (child.renderer != null)
				{
					child.gameObject.renderer.material.color = new Color(0.47058824f, 0.47058824f, 0.47058824f);
				}
				else
				{
					child.gameObject.active = false;
				}
			}
			this.doRotate = false;
			this.drawCrystals.enabled = false;
			// Both cameras are activated and enabled before CameraFlyover starts the cross-fade.
			this.myCam.gameObject.active = true;
			this.playerCam.gameObject.active = true;
			this.myCam.enabled = true;
			this.playerCam.enabled = true;
			this.StartCoroutine_Auto(this.CameraFlyover());
			this.musicMan.fadeAllOut(2f);
		}
	}

	public virtual IEnumerator CameraFlyover()
	{
		this.cameraRotate = true;
		// Finds target under the camera's original parent before unparenting the camera, so that
		// Update then moves the camera in world space.
		this.target = this.myCam.transform.parent.FindChild("Portail");
		this.myCam.gameObject.transform.parent = null;
		this.goMove = true;
		// Yielding on the nested coroutine waits for each 0.3 s cross-fade to finish before
		// continuing.
		yield return this.screenWipe.StartCoroutine_Auto(this.screenWipe.CrossFade(this.camera2, this.camera1, 0.3f));
		this.soundFx_harp_hint.Play();
		yield return new WaitForSeconds(5f);
		yield return this.screenWipe.StartCoroutine_Auto(this.screenWipe.CrossFade(this.camera1, this.camera2, 0.3f));
		this.Return();
	}

	public virtual void Update()
	{
		if (this.doRotate)
		{
			this.transform.Rotate(Vector3.forward * 100f * Time.deltaTime);
		}
		if (this.goMove)
		{
			this.counter++;
			this.myCam.transform.LookAt(this.target);
			// After LookAt, moving along -forward carries the camera away from target at 3.3 units
			// per second while keeping target in view.
			this.myCam.transform.Translate(-Vector3.forward * 3.3f * Time.deltaTime);
		}
	}

	/// <summary>
	/// Undoes the flyover: it turns the player camera back on, deactivates myCam, stops the
	/// movement, clears cameraRotate and fades the music in over 3 s. doRotate stays false and the
	/// trigger stays off.
	/// </summary>
	public virtual void Return()
	{
		this.drawCrystals.enabled = true;
		this.playerCam.enabled = true;
		this.myCam.enabled = false;
		this.playerCam.gameObject.active = true;
		this.myCam.gameObject.active = false;
		this.goMove = false;
		this.counter = 0;
		this.cameraRotate = false;
		this.musicMan.fadeAllIn(3f);
	}

	public virtual void Main()
	{
	}
}
