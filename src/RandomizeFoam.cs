/*
 * Tumbles this object every frame by random Euler angles: each axis turns 0 to 1799 degrees per
 * second, scaled by the frame time and redrawn each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomizeFoam : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		this.transform.Rotate(new Vector3(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value) * UnityEngine.Random.Range(1000, 1800) * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
