/*
 * Runs the win sequence. Awake finds the screen-wipe manager, music manager, flyover camera and
 * FPS camera by name, and hides the line renderer on child "Light". Update shows that line and
 * raises the FPS camera's far clip plane to 1000 once hintsFound reaches 3. Win hides this object,
 * hands the view to the flyover, starts its path and the win music, then DoFade wipes from the FPS
 * camera to the flyover over 5.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class w : MonoBehaviour {
	public Renderer text;
	public Renderer loss;
	public LineRenderer lineRenderer;
	public int hintsFound;
	private bool lineSwitch;
	Camera fpsCamera;
	GameObject flyOver;
	GameObject lookAt;
	Camera acam;
	musicManager musicMan;
	private bool inProgress;
	bool swap;
	public Camera camera1;
	public Camera camera2;
	public float fadeTime = 15.0F;
	public AnimationCurve curve;
	ScreenWipe screenWipe;
		  
	public virtual void Awake () {
		screenWipe = (ScreenWipe)(GameObject.Find ("CamManager").GetComponent(typeof(ScreenWipe)));
		musicMan = (musicManager)(GameObject.Find("musicMan").GetComponent(typeof(musicManager)));
		flyOver = GameObject.Find("Flyover");
		lookAt = GameObject.Find("FlyoverLookAt");
		acam = flyOver.camera;
		fpsCamera = GameObject.Find("FPSCamera").camera;
		lineRenderer = (LineRenderer)(gameObject.transform.FindChild("Light").gameObject.GetComponent(typeof(LineRenderer)));
		lineRenderer.enabled = false;
		flyOver.camera.enabled = false;
		iTween.Init(flyOver);
	}
	
	public virtual void Update () {
		// lineSwitch makes this reveal happen only once.
		if(hintsFound >= 3 && lineRenderer.enabled == false && !lineSwitch){
			fpsCamera.farClipPlane = 1000;
			lineRenderer.enabled = true;
			lineSwitch = true;
		}
	}
	
	public virtual void Win (object id) {
		gameObject.renderer.enabled = false;
		gameObject.collider.enabled = false;
		fpsCamera.enabled = false;
		acam.enabled = true;
		RenderSettings.skybox.SetColor("_Tint", new Color(0.5372549f, 0.5372549f, 0.5372549f));
		Vector3 parentPos = fpsCamera.gameObject.transform.parent.gameObject.transform.position;
		// Subtracting 99999999 on x puts the player's parent far outside the scene.
		parentPos.x -= 99999999;
		fpsCamera.gameObject.transform.parent.gameObject.transform.position = parentPos;
		
		flyOver.camera.enabled = true;
		fpsCamera.enabled = false;
		fpsCamera.enabled = true;
		

		flyOver.SendMessage("Gopath");
		musicMan.onWin();
		StartCoroutine(DoFade());
	}

	public virtual IEnumerator DoFade(){
		// inProgress keeps a second call from starting an overlapping wipe until the current one
		// ends.
		if(inProgress){
			yield break;
		}
		inProgress = true;
		swap = !swap;
		camera2 = fpsCamera;
		camera1 = flyOver.camera;
		yield return screenWipe.StartCoroutine(screenWipe.CrossFade(camera2, camera1,5));
		inProgress = false;
		// The FPS camera stays on during the wipe so it can be faded from, and is turned off only
		// once the wipe is done.
		fpsCamera.enabled = false;
	}

	public virtual void Main () {
	}
}
