/*
 * Plays groundTouchSound once, after stopping the AudioSource, whenever HealthControl.LIVES
 * differs from the count stored at the last change.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioControl : MonoBehaviour
{
	public AudioClip groundTouchSound;

	public AudioClip deadSound;

	public bool isHitGroundPlaying;

	public int oldOfLifes;

	public int newNumOfLifes;

	public AudioControl()
	{
		// Both counts start at 3, so a LIVES value other than 3 on the first fixed step triggers
		// the sound.
		oldOfLifes = 3;
		newNumOfLifes = 3;
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		oldOfLifes = HealthControl.LIVES;
		if (oldOfLifes != newNumOfLifes)
		{
			audio.Stop();
			audio.PlayOneShot(groundTouchSound, 1F);
			newNumOfLifes = oldOfLifes;
		}
	}

	public virtual void Main()
	{
	}
}
