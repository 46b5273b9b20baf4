/*
 * Records the AudioSource's starting volume as a maximum and then starts at startVolume. fadeIn
 * drops to zero and tweens up to that maximum. fadeTo passes a target volume and duration to
 * iTween.AudioTo.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class fxFadable : MonoBehaviour
{
	private float maxVolume;

	public float startVolume;

	public virtual void Start()
	{
		this.maxVolume = this.audio.volume;
		this.audio.volume = this.startVolume;
	}

	public virtual void Update()
	{
	}

	public virtual void fadeIn(float time)
	{
		this.audio.volume = 0f;
		this.fadeTo(this.maxVolume, time);
	}

	public virtual void fadeTo(float vol, float time)
	{
		Hash hash = new Hash();
		hash.Add("volume", vol);
		hash.Add("time", time);
		iTween.AudioTo(this.gameObject, hash);
	}

	public virtual void Main()
	{
	}
}
