/*
 * On an object named "SquareTile", calls DamageWorld on the main camera's CameraGeneral and shows
 * material DefaultRed5. It switches to DefaultRed6 after 10 seconds and deactivates the tile 10
 * seconds after that.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ReTouched : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		if (this.name == "SquareTile")
		{
			((CameraGeneral)Camera.main.GetComponent(typeof(CameraGeneral))).DamageWorld();
			this.renderer.material = (Material)Resources.Load("DefaultRed5", typeof(Material));
			yield return new WaitForSeconds(10f);
			this.renderer.material = (Material)Resources.Load("DefaultRed6", typeof(Material));
			yield return new WaitForSeconds(10f);
			this.gameObject.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
