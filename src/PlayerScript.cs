/*
 * Handles the player's contacts, speed ramp and landings. OnControllerColliderHit marks
 * "SquareTile" tiles through their Touched component and the EvolveTile message, sends TreeHit to
 * trees and spawns prefabs, and slows the motor when the player hits other objects. Update ramps
 * acceleration and jump force back up to their caps. It also measures each fall and picks a
 * landing sound by the last object hit. A drop of more than 9 units makes FixedUpdate play the
 * fall sound, slow the motor and set hitTheGround, which the next tile contact uses to spawn
 * virussBAD.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerScript : MonoBehaviour
{
	public GUIText text;

	public GameObject infection;

	public Material myMat;

	/// <summary>
	/// Spacing of viruss spawns on newly marked tiles, counted by justTouched: with 3, the 1st, 5th
	/// and 9th tiles spawn one, which is every fourth tile.
	/// </summary>
	public int ballFrequency;

	/// <summary>
	/// Counts newly marked tiles since the last viruss spawn. Start sets it equal to ballFrequency,
	/// so the very first tile spawns.
	/// </summary>
	private int justTouched;

	public GameObject viruss;

	public GameObject virussBAD;

	public GameObject virussBAD2;

	public GameObject virussBAD3;

	public vp_FPSController controller;

	public CharacterController characterController;

	/// <summary>
	/// Set by FixedUpdate after a hard landing. The next SquareTile contact spawns virussBAD and
	/// clears it.
	/// </summary>
	public bool hitTheGround;

	private float beginHeight;

	private float endHeight;

	private float fallHeight;

	/// <summary>
	/// True while airborne, so that beginHeight is recorded only once per fall.
	/// </summary>
	private bool startFall;

	/// <summary>
	/// Passed from Update's landing check to FixedUpdate, which acts on it and clears it.
	/// </summary>
	private bool doApplyDamage;

	private GameObject clone1;

	private GameObject clone2;

	private GameObject clone3;

	private GameObject clone4;

	private bool fadeColor;

	private GameObject hitObj;

	private ControllerColliderHit lastHit;

	private float newPos1;

	private float newPos2;

	private float newPos3;

	private float newPos4;

	private bool startLerp1;

	private bool startLerp2;

	private bool startLerp3;

	private bool startLerp4;

	private bool goSlowDown;

	/// <summary>
	/// Set whenever something slows the motor. Update then raises acceleration and jump force every
	/// frame until they reach their caps.
	/// </summary>
	private bool goSpeedUp;

	/// <summary>
	/// True while a ramp is running. The hit handlers test !goSpeedUp || speedUpGoing, so they skip
	/// a slowdown only when a ramp has been flagged but Update has not yet stepped it.
	/// </summary>
	private bool speedUpGoing;

	private bool doneFalling;

	private MotionBlur motionBlur;

	private GameObject soundFx_fall;

	private GameObject soundFx_landing_grass;

	private GameObject soundFx_landing_stone;

	private GameObject soundFx_landing_water;

	/// <summary>
	/// Grass landing volume read in Start. It serves as the base volume for all three landing
	/// sounds.
	/// </summary>
	private float soundFx_landing_vol;

	private Touched touched;

	private bool doMotionBlur;

	private vp_FPSCamera fpsCamera;

	public PlayerScript()
	{
		this.ballFrequency = 3;
		this.newPos1 = 20f;
	}

	public virtual void Start()
	{
		// Motion blur is used only at quality level 5. Every later blur change checks doMotionBlur
		// first.
		if (QualitySettings.GetQualityLevel() == 5)
		{
			this.doMotionBlur = true;
		}
		else
		{
			this.doMotionBlur = false;
		}
		// Turns off collisions between layer 0 and layers 8 and 10 across the whole physics scene.
		Physics.IgnoreLayerCollision(0, 8, true);
		Physics.IgnoreLayerCollision(0, 10, true);
		this.fpsCamera = (vp_FPSCamera)GameObject.Find("FPSCamera").GetComponent(typeof(vp_FPSCamera));
		this.motionBlur = (this.transform.FindChild("FPSCamera").GetComponent(typeof(MotionBlur)) as MotionBlur);
		if (this.doMotionBlur)
		{
			this.motionBlur.enabled = true;
		}
		else
		{
			this.motionBlur.enabled = false;
		}
		this.justTouched = this.ballFrequency;
		this.controller = (this.gameObject.GetComponent(typeof(vp_FPSController)) as vp_FPSController);
		this.characterController = (this.gameObject.GetComponent(typeof(CharacterController)) as CharacterController);
		this.soundFx_fall = this.transform.Find("soundFx_fall_and_infect").gameObject;
		this.soundFx_landing_grass = this.transform.Find("soundFx_landing_grass").gameObject;
		this.soundFx_landing_stone = this.transform.Find("soundFx_landing_stone").gameObject;
		this.soundFx_landing_water = this.transform.Find("soundFx_landing_water").gameObject;
		this.soundFx_landing_vol = this.soundFx_landing_grass.audio.volume;
	}

	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Kept so Update can read the name of the last object touched when it chooses a landing
		// sound.
		this.lastHit = hit;
		if (hit.gameObject.name == "Spreader")
		{
			Physics.IgnoreCollision(hit.collider, this.collider);
		}
		// Touching anything other than a tile, Tree or sapin drops acceleration to 0.15 and jump
		// force to 0.35, and starts the ramp back up.
		if (hit.gameObject.name != "SquareTile" && hit.gameObject.name != "Tree" && hit.gameObject.name != "sapin" && this.controller.MotorAcceleration > 0.15f && (!this.goSpeedUp || this.speedUpGoing))
		{
			this.controller.MotorAcceleration = 0.15f;
			this.controller.MotorJumpForce = 0.35f;
			if (this.doMotionBlur)
			{
				this.motionBlur.blurAmount = 0.1f;
			}
			this.goSpeedUp = true;
		}
		// A tile that is already marked spawns virussBAD here after a hard landing. Unmarked tiles
		// do the same in the branches below, so one contact spawns at most one virussBAD.
		if (hit.gameObject.name == "SquareTile")
		{
			this.touched = (hit.gameObject.GetComponent(typeof(Touched)) as Touched);
			if (this.touched.enabled && this.hitTheGround)
			{
				this.clone4 = (GameObject)UnityEngine.Object.Instantiate(this.virussBAD, this.gameObject.transform.position, this.viruss.gameObject.transform.rotation);
				this.clone4.transform.parent = null;
				this.hitTheGround = false;
			}
		}
		// An unmarked tile while the counter is below ballFrequency gets counted, marked and sent
		// EvolveTile, with a flag saying whether a hard landing came before. Without such a
		// landing the tile also gets myMat.
		if (hit.gameObject.name == "SquareTile" && this.justTouched < this.ballFrequency)
		{
			this.touched = (hit.gameObject.GetComponent(typeof(Touched)) as Touched);
			if (!this.touched.enabled)
			{
				this.justTouched++;
				if (this.controller.MotorAcceleration > 0.15f && (!this.goSpeedUp || this.speedUpGoing))
				{
					if (this.doMotionBlur)
					{
						this.motionBlur.blurAmount = 0.1f;
					}
					this.controller.MotorAcceleration = 0.15f;
					this.controller.MotorJumpForce = 0.35f;
					this.goSpeedUp = true;
				}
				if (this.hitTheGround)
				{
					this.clone4 = (GameObject)UnityEngine.Object.Instantiate(this.virussBAD, this.gameObject.transform.position, this.viruss.gameObject.transform.rotation);
					this.clone4.transform.parent = null;
					this.touched.enabled = true;
					hit.gameObject.SendMessage("EvolveTile", true);
				}
				else
				{
					this.touched.enabled = true;
					hit.gameObject.SendMessage("EvolveTile", false);
					hit.gameObject.renderer.material = this.myMat;
				}
				this.hitTheGround = false;
			}
		}
		else if (hit.gameObject.name == "SquareTile" && this.justTouched == this.ballFrequency)
		{
			this.touched = (hit.gameObject.GetComponent(typeof(Touched)) as Touched);
			if (!this.touched.enabled)
			{
				this.justTouched = 0;
				if (this.controller.MotorAcceleration > 0.15f && (!this.goSpeedUp || this.speedUpGoing))
				{
					if (this.doMotionBlur)
					{
						this.motionBlur.blurAmount = 0.1f;
					}
					this.controller.MotorAcceleration = 0.15f;
					this.controller.MotorJumpForce = 0.35f;
					this.goSpeedUp = true;
				}
				if (this.hitTheGround)
				{
					this.clone4 = (GameObject)UnityEngine.Object.Instantiate(this.virussBAD, this.gameObject.transform.position, this.viruss.gameObject.transform.rotation);
					this.clone4.transform.parent = null;
					this.touched.enabled = true;
					hit.gameObject.SendMessage("EvolveTile", true);
				}
				else
				{
					this.touched.enabled = true;
					hit.gameObject.SendMessage("EvolveTile", false);
					hit.gameObject.renderer.material = this.myMat;
				}
				this.hitTheGround = false;
				this.clone1 = (GameObject)UnityEngine.Object.Instantiate(this.viruss, this.gameObject.transform.position, this.viruss.gameObject.transform.rotation);
				this.clone1.transform.parent = hit.transform;
			}
		}
		else if (hit.gameObject.name == "Objective")
		{
			hit.gameObject.SendMessage("Win", hit.gameObject.GetInstanceID());
		}
		else if (hit.gameObject.name == "Tree" || hit.gameObject.name == "sapin")
		{
			// Tree and sapin spawn virussBAD at the tree, TreeBIG spawns virussBAD2, and TreeLife
			// spawns virussBAD3 at its parent's position. Enabling Touched makes each tree react
			// only once.
			this.touched = (hit.gameObject.GetComponent(typeof(Touched)) as Touched);
			if (!this.touched.enabled)
			{
				this.touched.enabled = true;
				this.clone2 = (GameObject)UnityEngine.Object.Instantiate(this.virussBAD, hit.gameObject.transform.position, this.virussBAD.gameObject.transform.rotation);
				this.clone2.transform.parent = null;
				hit.gameObject.SendMessage("TreeHit", hit.gameObject.GetInstanceID());
			}
		}
		else if (hit.gameObject.name == "TreeBIG")
		{
			this.touched = (hit.gameObject.GetComponent(typeof(Touched)) as Touched);
			if (!this.touched.enabled)
			{
				this.touched.enabled = true;
				this.clone2 = (GameObject)UnityEngine.Object.Instantiate(this.virussBAD2, hit.gameObject.transform.position, this.virussBAD2.gameObject.transform.rotation);
				this.clone2.transform.parent = null;
				hit.gameObject.SendMessage("TreeHit", hit.gameObject.GetInstanceID());
			}
		}
		else if (hit.gameObject.name == "TreeLife")
		{
			this.touched = (hit.gameObject.GetComponent(typeof(Touched)) as Touched);
			if (!this.touched.enabled)
			{
				this.touched.enabled = true;
				this.clone2 = (GameObject)UnityEngine.Object.Instantiate(this.virussBAD3, hit.gameObject.transform.parent.position, this.virussBAD3.gameObject.transform.rotation);
				this.clone2.transform.parent = null;
				hit.gameObject.SendMessage("TreeHit", hit.gameObject.GetInstanceID());
			}
		}
	}

	public virtual void Update()
	{
		// Each frame adds 0.003 to acceleration and 0.004 to jump force. Starting from 0.15,
		// acceleration reaches the 0.58 cap after about 144 frames, or 190 frames from 0.01; all
		// values then snap to their caps and the ramp ends.
		if (this.goSpeedUp)
		{
			if (this.doMotionBlur)
			{
				this.motionBlur.blurAmount = this.motionBlur.blurAmount + 0.003f;
			}
			this.controller.MotorAcceleration = this.controller.MotorAcceleration + 0.003f;
			this.controller.MotorJumpForce = this.controller.MotorJumpForce + 0.004f;
			this.speedUpGoing = true;
			if (this.doMotionBlur && this.motionBlur.blurAmount >= 0.58f)
			{
				this.motionBlur.blurAmount = 0.58f;
			}
			if (this.controller.MotorJumpForce >= 0.8f)
			{
				this.controller.MotorJumpForce = 0.8f;
			}
			if (this.controller.MotorAcceleration >= 0.58f)
			{
				if (this.doMotionBlur)
				{
					this.motionBlur.blurAmount = 0.58f;
				}
				this.controller.MotorAcceleration = 0.58f;
				this.controller.MotorJumpForce = 0.8f;
				this.speedUpGoing = false;
				this.goSpeedUp = false;
			}
		}
		// Leaving the ground records the start height. Landing computes the drop: falling from y
		// 20 to y 8 gives 12, which is above 9 and flags damage.
		if (!this.characterController.isGrounded && !this.startFall)
		{
			this.startFall = true;
			this.beginHeight = this.transform.position.y;
		}
		if (this.characterController.isGrounded && this.startFall)
		{
			this.startFall = false;
			this.endHeight = this.transform.position.y;
			this.fallHeight = this.beginHeight - this.endHeight;
			if (this.fallHeight > 9f)
			{
				this.doApplyDamage = true;
			}
			else
			{
				this.doApplyDamage = false;
			}
			// Volume scales with the drop: 9 units gives the base grass volume and 4.5 units gives
			// half. Small or upward drops are clamped to 0.03.
			float landingVolume = this.soundFx_landing_vol * this.fallHeight / 9f;
			// Pitch is random between 0.8 and 1.2.
			float landingPitch = UnityEngine.Random.value * 0.4f + 1f - 0.2f;
			if (landingVolume < 0.03f)
			{
				landingVolume = 0.03f;
			}
			Debug.Log(this.lastHit.gameObject.name);
			// The surface sound depends on lastHit's name: rock01 or Grotte001 play stone, Water
			// or any name containing Riviere play water, and everything else plays grass.
			if (this.lastHit.gameObject.name == "rock01" || this.lastHit.gameObject.name == "Grotte001")
			{
				this.soundFx_landing_stone.audio.volume = landingVolume;
				this.soundFx_landing_stone.audio.pitch = landingPitch;
				if (!this.soundFx_landing_stone.audio.isPlaying)
				{
					this.soundFx_landing_stone.audio.Play();
				}
			}
			else if (this.lastHit.gameObject.name == "Water" || this.lastHit.gameObject.name.Contains("Riviere"))
			{
				this.soundFx_landing_water.audio.volume = landingVolume;
				this.soundFx_landing_water.audio.pitch = landingPitch;
				if (!this.soundFx_landing_water.audio.isPlaying)
				{
					this.soundFx_landing_water.audio.Play();
				}
			}
			else
			{
				this.soundFx_landing_grass.audio.volume = landingVolume;
				this.soundFx_landing_grass.audio.pitch = landingPitch;
				if (!this.soundFx_landing_grass.audio.isPlaying)
				{
					this.soundFx_landing_grass.audio.Play();
				}
			}
		}
		// With no key held, blur resets to 0.1 every frame, overriding the ramp's blur increase.
		if (!Input.anyKey)
		{
			if (this.doMotionBlur)
			{
				this.motionBlur.blurAmount = 0.1f;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// Plays the fall sound, drops acceleration to 0.01 for Update's ramp to restore, and arms
		// hitTheGround for the next tile contact. Jump force is left unchanged here.
		if (this.doApplyDamage)
		{
			this.beginHeight = 0;
			this.endHeight = 0;
			if (!this.soundFx_fall.audio.isPlaying)
			{
				this.soundFx_fall.audio.Play();
			}
			if (this.controller.MotorAcceleration > 0.01f && (!this.goSpeedUp || this.speedUpGoing))
			{
				this.controller.MotorAcceleration = 0.01f;
				this.goSpeedUp = true;
			}
			this.doApplyDamage = false;
			this.fallHeight = 0;
			this.hitTheGround = true;
		}
	}

	/// <summary>
	/// Destroy1 to Destroy4 each destroy whatever object the matching clone field currently holds,
	/// which is only the latest spawn in that slot.
	/// </summary>
	public virtual void Destroy1()
	{
		UnityEngine.Object.Destroy(this.clone1);
	}

	public virtual void Destroy2()
	{
		UnityEngine.Object.Destroy(this.clone2);
	}

	public virtual void Destroy3()
	{
		UnityEngine.Object.Destroy(this.clone3);
	}

	public virtual void Destroy4()
	{
		UnityEngine.Object.Destroy(this.clone4);
	}

	public virtual void Main()
	{
	}
}
