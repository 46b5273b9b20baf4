/*
 * On Awake, tells physics to ignore collisions between the "Player" object's collider and this
 * object's collider.
 */
using System;
using UnityEngine;

[Serializable]
public class NoCollision : MonoBehaviour
{
	public virtual void Awake()
	{
		Physics.IgnoreCollision(GameObject.Find("Player").collider, this.collider);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
