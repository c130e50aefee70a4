/*
 * Plays the assigned AudioSource whenever it is silent, from nine seconds of game time onward.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PlayAudio : MonoBehaviour
{
	public AudioSource foo;
	
	public virtual void Update()
	{
		if ( ! foo.isPlaying && ! (Time.time < 9) )
			foo.Play();
	}
}
