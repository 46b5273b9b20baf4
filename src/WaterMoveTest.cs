/*
 * Keeps the object rocking without end. Start, then Come1 and Come2 in turn, each draw fresh
 * random values and start an iTween punch rotation whose oncomplete callback names the next
 * method.
 */
using UnityEngine;

[System.Serializable]
public class WaterMoveTest : MonoBehaviour {
	
	private float time;
	private float xR;
	private float zR;
	
	public WaterMoveTest () {
	}
	
	public virtual void Start () {
		Randomize();
      	iTween.PunchRotation(this.gameObject, iTween.Hash("x", this.xR, "y", this.zR, "time", this.time, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "Come1"));
    }
	
	public virtual void Come1 () {
		Randomize();
		iTween.PunchRotation(this.gameObject, iTween.Hash("x", this.xR, "y", this.zR, "time", this.time, "oncomplete", "Come2"));
	}
	
	public virtual void Come2 () {
		Randomize();
		iTween.PunchRotation(this.gameObject, iTween.Hash("x", this.xR, "y", this.zR, "time", this.time, "oncomplete", "Come1"));
	}
	
	public virtual void Randomize () {
		time = Random.Range(3f,7f);
		xR = Random.Range (-26f,26f);
		// An amplitude of exactly zero becomes 1, so every punch moves the object.
		if (xR == 0){
			xR = 1;
		}
		zR = Random.Range (-26f,26f);
		if (zR == 0){
			zR = 1;
		}
		
	}
	public virtual void Main () {
	}
}
