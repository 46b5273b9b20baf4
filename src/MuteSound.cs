/*
 * Stops this object's AudioSource when the "Player" object is farther away than the source's own
 * maxDistance, and restarts it when the player comes back in range. Start caches the player, that
 * range and an optional fxRandomCollection. Non-looping clips restart either directly or through
 * the fxRandomCollection's play coroutine.
 */
using System;
using UnityEngine;

[Serializable]
public class MuteSound : MonoBehaviour
{
	public float dist;

	public float maxDist;

	public Transform player;

	public fxRandomCollection fxRandom;

	public virtual void Start()
	{
		if (this.gameObject.GetComponent(typeof(fxRandomCollection)))
		{
			this.fxRandom = (this.gameObject.GetComponent(typeof(fxRandomCollection)) as fxRandomCollection);
		}
		else
		{
			this.fxRandom = null;
		}
		this.player = GameObject.Find("Player").transform;
		this.maxDist = this.audio.maxDistance;
		this.audio.dopplerLevel = 0f;
	}

	public virtual void Update()
	{
		this.dist = Vector3.Distance(this.player.position, this.transform.position);
		if (this.dist > this.maxDist && this.audio.isPlaying)
		{
			if (this.fxRandom != null)
			{
				this.fxRandom.isPlaying = false;
			}
			this.audio.Stop();
		}
		else if (this.dist <= this.maxDist && !this.audio.isPlaying)
		{
			if (this.audio.loop)
			{
				this.audio.Play();
				// Setting time after Play starts a looping clip at a random point: a value of 0.5
				// on a 4 s clip starts playback at 2 s.
				this.audio.time = UnityEngine.Random.value * this.audio.clip.length;
			}
			else if (this.fxRandom == null)
			{
				this.audio.Play();
			}
			else if (!this.fxRandom.isPlaying)
			{
				this.fxRandom.StartCoroutine_Auto(this.fxRandom.play());
			}
		}
	}

	public virtual void Main()
	{
	}
}
