using UnityEngine;

/// <summary>
/// The menus' click sound: one kept object whose clips play through MusicManager, so a beep is
/// silent while music is off. Clips not set on the object are loaded by the effect's name.
/// </summary>
[System.Serializable]
public class MenuBeep : MonoBehaviour {
	public enum SoundEffect { MenuBeep, AiBoostOn, AiBoostOff }

	public AudioClip[] clips = new AudioClip[3];	// indexed by SoundEffect
	static MenuBeep INSTANCE = null;

	public static MenuBeep CreateMenuBeep() {
		if (INSTANCE == null) INSTANCE = Object.FindObjectOfType(typeof(MenuBeep)) as MenuBeep;
		if (INSTANCE == null) {
			GameObject go = new GameObject("_MenuBeep");
			DontDestroyOnLoad(go);
			go.AddComponent<AudioSource>();
			INSTANCE = go.AddComponent<MenuBeep>();
		}
		return INSTANCE;
	}
	public static void PlayMenuBeep() {
		CreateMenuBeep()._PlayMenuBeep();
	}
	public static void PlayBeep(SoundEffect effect) {
		CreateMenuBeep().Play(effect);
	}
	public virtual void _PlayMenuBeep() {
		Play(SoundEffect.MenuBeep);
	}
	void Play(SoundEffect effect) {
		int i = (int)effect;
		if (clips[i] == null) clips[i] = Resources.Load(effect.ToString(), typeof(AudioClip)) as AudioClip;
		MusicManager.PlayOneShot(audio, clips[i]);
	}
}
