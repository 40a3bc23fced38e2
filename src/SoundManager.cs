/*
 * Exposes the gun and click sources through a static handle set in Awake, and mutes both at start
 * when the saved sound setting is off.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager Sound;
	public AudioSource SoundGun,SoundClick;

	void Awake () {
		Sound = this;
	}

	// Runs after the menu's OnEnable, so the first launch keeps the scene's layout.
	void Start () {
		// An unsaved key reads 0, so the on defaults are written only on first launch.
		if (PlayerPrefs.GetInt ("FirstOnApp") == 0) {
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetInt ("Music", 1);
			PlayerPrefs.SetInt ("FirstOnApp", 1);
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			SoundOff ();
		}
	}
	public void Sound_ClickButton(){
		SoundClick.Play ();
	}
	public void SoundOff(){
		SoundGun.mute = true;
		SoundClick.mute = true;
	}
	public void SoundOn(){
		SoundGun.mute = false;
		SoundClick.mute = false;
	}
}
