/*
 * Static handle to the background music; Start unmutes and plays it only when the saved Music
 * setting is 1.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public static MusicManager Music;
	public AudioSource BackgroundMusic;

	void Awake () {
		Music = this;
	}

	void Start () {
		if (PlayerPrefs.GetInt ("Music") == 1) {
			MusicOn ();
		}
	}
	public void MusicOff(){
		BackgroundMusic.mute = true;
	}
	public void MusicOn(){
		BackgroundMusic.mute = false;
		BackgroundMusic.Play ();
	}
}
