/*
 * Plays the beep once, on the first frame the shared static ForwardButtonPressed is true. Start
 * clears that flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ElevatorColliderSoundScript : MonoBehaviour
{
	public AudioClip beep;

	public static bool ForwardButtonPressed;

	public bool SoundDeactive;

	public virtual void Start()
	{
		ForwardButtonPressed = false;
	}

	public virtual void Update()
	{
		bool flag = true;
		if (ForwardButtonPressed == flag && !SoundDeactive)
		{
			MusicManager.PlayOneShot(audio, beep);
			// Latching here stops the beep from repeating every frame.
			SoundDeactive = true;
		}
	}

	public virtual void Main()
	{
	}
}
