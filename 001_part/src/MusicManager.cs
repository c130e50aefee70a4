using UnityEngine;

/// <summary>
/// The sound gate. IsPlayingAllowed is the game model's music setting (saved as
/// SaveData.IsMusicEnabled); sounds go through here so that nothing plays while it is off.
/// </summary>
public static class MusicManager {
	public static bool IsPlayingAllowed = true;

	/// <summary>
	/// Stores the setting (a change marks the save dirty) and mutes or unmutes every audio source
	/// in the scene, so looping background music follows it too.
	/// </summary>
	public static void SetMusic(bool on) {
		if (A.Log) Debug.Log("MusicManager.SetMusic "+on);
		if (IsPlayingAllowed != on) Melrotor.SaveGame.SetDirty();
		IsPlayingAllowed = on;
		foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
			source.mute = !on;
	}
	public static void PlayOneShot(AudioSource source, AudioClip clip) {
		if (IsPlayingAllowed && source != null && clip != null)
			source.PlayOneShot(clip);
	}
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
		if (IsPlayingAllowed && clip != null)
			AudioSource.PlayClipAtPoint(clip, position);
	}
}
