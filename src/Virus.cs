/*
 * Infects floor tiles and spreads copies of an infection object outward. When this object's
 * trigger meets an untouched tile named "SquareTile", it marks the tile, lowers worldHealth on the
 * main camera's CameraGeneral and recolours the tile. It then disables its own collider and places
 * four copies of the "Infection" object on the tile, each aimed 2 units away along +x, -x, +z or
 * -z. Update slides each copy toward its target and destroys it on arrival. A hit on an object
 * named "Tree" is forwarded to that tree as a TreeHit message.
 */
using UnityEngine;

[System.Serializable]
public class Virus : MonoBehaviour {

	public GameObject infection;
		private bool tweensGoing=true;

	
	GameObject clone1;
	GameObject clone2;
	GameObject clone3;
	GameObject clone4;
	
	public Material myMat;
	
	bool fadeColor=false;
	
	GameObject hitObj;
	
	float newPos1;
	float newPos2;
	float newPos3;
	float newPos4;
	
	bool startLerp1;
	bool startLerp2;
	bool startLerp3;
	bool startLerp4;
	
	public virtual void OnEnable(){
			// The template is looked up by name on each enable, so an active object named
			// Infection must exist in the scene at that moment.
			infection = GameObject.Find("Infection");
	}
	public virtual void OnTriggerEnter (Collider hit) {
		// The Touched component is a marker, so each tile is infected at most once even if several
		// viruses reach it.
		if(hit.gameObject.name == "SquareTile" && !hit.gameObject.GetComponent(typeof(Touched))){
			hit.gameObject.AddComponent(typeof(Touched));
			
			((CameraGeneral)Camera.main.GetComponent(typeof(CameraGeneral))).worldHealth -= 1;
			hit.gameObject.renderer.material = myMat;
			
			// With its collider off, this virus raises no further triggers after its first
			// infection.
			gameObject.collider.enabled = false;
			
			clone1 = (GameObject)(Instantiate(infection));
			clone2 = (GameObject)(Instantiate(infection));
			clone3 = (GameObject)(Instantiate(infection));
			clone4 = (GameObject)(Instantiate(infection));
			
			clone1.transform.position = hit.gameObject.transform.position;
			clone2.transform.position = hit.gameObject.transform.position;
			clone3.transform.position = hit.gameObject.transform.position;
			clone4.transform.position = hit.gameObject.transform.position;
			
			// Each copy gets a target 2 units from the tile centre; for example, a tile at x=10
			// sends copy 1 to 12 and copy 2 to 8.
			newPos1 = clone1.transform.position.x+2;
			newPos2 = clone2.transform.position.x-2;
			newPos3 = clone3.transform.position.z+2;
			newPos4 = clone4.transform.position.z-2;
			
			startLerp1 = true;
			startLerp2 = true;
			startLerp3 = true;
			startLerp4 = true;
		}else if(hit.gameObject.name == "Tree"){
			// Every script on the tree with a TreeHit method receives the tree's own instance ID.
			hit.gameObject.SendMessage("TreeHit",hit.gameObject.GetInstanceID());
		}
	}
	
	public virtual void Update () {
		if(startLerp1){
			if(clone1){
				Debug.Log("1 Moving");
				// The lerp fraction is 0.001 times the game time, so steps grow larger the longer
				// the game runs. At Time.time 100, each frame covers 10% of the remaining gap;
				// from 1000 on, the copy jumps straight to its target.
				float one = Mathf.Lerp(clone1.transform.position.x,newPos1,(0.001f*Time.time));
				Vector3 v1 = clone1.transform.position;
				v1.x = one;
				clone1.transform.position = v1;
				
				// Done once the copy is within 0.1 of its target.
				if(!(Mathf.Abs(clone1.transform.position.x - newPos1) > 0.1f)){
					startLerp1 = false;
					
					Vector3 v12 = clone1.transform.position;
					v12.x = newPos1;
					clone1.transform.position = v12;
					
					Destroy1();
				}
			}
		}
		
		
		if(startLerp2){
			if(clone2){
				Debug.Log("2 Moving");
				float two = Mathf.Lerp(clone2.transform.position.x,newPos2,(0.001f*Time.time));
				Vector3 v2 = clone2.transform.position;
				v2.x = two;
				clone2.transform.position = v2;
				
				if(!(Mathf.Abs(clone2.transform.position.x - newPos2) > 0.1f)){
					startLerp2 = false;
					
					Vector3 v22 = clone2.transform.position;
					v22.x = newPos2;
					clone2.transform.position = v22;
					
					Destroy2();
				}
			}
		}
		
		
		if(startLerp3){
			if(clone3){
				Debug.Log("3 Moving");
				float three = Mathf.Lerp(clone3.transform.position.z,newPos3,(0.001f*Time.time));
				Vector3 v3 = clone3.transform.position;
				v3.z = three;
				clone3.transform.position = v3;
				
				if(!(Mathf.Abs(clone3.transform.position.z - newPos3) > 0.1f)){
					startLerp3 = false;
					
					Vector3 v32 = clone3.transform.position;
					v32.z = newPos3;
					clone3.transform.position = v32;
					
					Destroy3();
				}
			}
		}
		
		
		if(startLerp4){
			if(clone4){
				Debug.Log("4 Moving");
				float four = Mathf.Lerp(clone4.transform.position.z,newPos4,(0.001f*Time.time));
				Vector3 v4 = clone4.transform.position;
				v4.z = four;
				clone4.transform.position = v4;
				
				if(!(Mathf.Abs(clone4.transform.position.z - newPos4) > 0.1f)){
					startLerp4 = false;
					
					Vector3 v42 = clone4.transform.position;
					v42.z = newPos4;
					clone4.transform.position = v42;
					
					Destroy4();
				}
			}
		}
	}
	
	/// <summary>
	/// Unity removes the object at the end of the frame, after which the field tests false and the
	/// if (clone) checks in Update skip it.
	/// </summary>
	public virtual void Destroy1 () {
			Destroy(clone1);
	}
	
	public virtual void Destroy2 () {
			Destroy(clone2);
	}
	
	public virtual void Destroy3 () {
			Destroy(clone3);
	}
	
	public virtual void Destroy4 () {
			Destroy(clone4);
	}
	public virtual void Main () {
	}
}
