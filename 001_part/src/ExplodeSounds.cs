/*
 * Plays a one-shot clip on this object's AudioSource when a trigger is entered: hitSound for a
 * Bullet and DamageHitSound for an EnemyBullet, while EnemyDeathSound is not played here.
 */
using Boo.Lang.Runtime;
using System;
using EVDEFEN;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class ExplodeSounds : MonoBehaviour
{
	public AudioClip hitSound;

	public AudioClip DamageHitSound;

	public AudioClip EnemyDeathSound;

	public virtual void OnTriggerEnter(Collider collisionInfo)
	{
		if (collisionInfo.gameObject.tag == "Bullet")
		{
			MusicManager.PlayOneShot(audio, hitSound);
		}
		if (collisionInfo.gameObject.tag == "EnemyBullet")
		{
			MusicManager.PlayOneShot(audio, DamageHitSound);
		}
	}
}
