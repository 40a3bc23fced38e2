/*
 * Main menu controller: Start wires each button's click to a handler that plays the click sound
 * and then toggles audio, opens the exit panel, opens the store page, or starts play by saving a
 * scene name and loading the Loading scene. Sound and music choices persist in PlayerPrefs as 1 or
 * 0, and OnEnable reads them back to show or hide the on-state buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;

public class Main : MonoBehaviour {
	public Button btn_Exit,btn_SoundOn,btn_SoundOff,btn_MusicOn,btn_MusicOff,btn_Start,btn_LeaderBoard,btn_Freecoins,btn_Rate;
	public GameObject panel_Exit;

	void Start () {
		btn_Exit.onClick.AddListener (() => {
			OnClick_Exit();
		});
		btn_SoundOn.onClick.AddListener (() => {
			OnClick_SoundOn();
		});
		btn_SoundOff.onClick.AddListener (() => {
			OnClick_SoundOff();
		});
		btn_MusicOn.onClick.AddListener (() => {
			OnClick_MusicOn();
		});
		btn_MusicOff.onClick.AddListener (() => {
			OnClick_MusicOff();
		});
		btn_Start.onClick.AddListener (() => {
			OnClick_Start();	
		});
		btn_Freecoins.onClick.AddListener (() => {
			OnClick_FreeCoins();	
		});
		btn_Rate.onClick.AddListener (() => {
			OnClick_Rate();
		});
	}
	

	void OnEnable(){
		// PlayerPrefs.GetInt returns 0 for a missing key, so until FirstOnApp is set above 0 the
		// buttons keep the visibility they have in the scene.
		if (PlayerPrefs.GetInt ("FirstOnApp") > 0) {
			if (PlayerPrefs.GetInt ("Music") == 1) {
				btn_MusicOn.gameObject.SetActive (true);
			} else {
				btn_MusicOn.gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				btn_SoundOn.gameObject.SetActive (true);
			} else {
				btn_SoundOn.gameObject.SetActive (false);
			}
		}
	}
	
	void Update () {
	
	}
	void OnClick_Exit(){
		SoundManager.Sound.Sound_ClickButton ();
		panel_Exit.SetActive (true);
	}
	/// <summary>
	/// The "On" button is the one visible while the setting is on; clicking it hides itself, mutes,
	/// and stores 0, so OnEnable keeps it hidden next time.
	/// </summary>
	void OnClick_SoundOn(){
		SoundManager.Sound.Sound_ClickButton ();
		btn_SoundOn.gameObject.SetActive (false);
		SoundManager.Sound.SoundOff ();
		PlayerPrefs.SetInt ("Sound", 0);
	}
	void OnClick_SoundOff(){
		SoundManager.Sound.Sound_ClickButton ();
		btn_SoundOn.gameObject.SetActive (true);
		PlayerPrefs.SetInt ("Sound", 1);
		SoundManager.Sound.SoundOn ();
	}
	void OnClick_MusicOn(){
		SoundManager.Sound.Sound_ClickButton ();
		btn_MusicOn.gameObject.SetActive (false);
		MusicManager.Music.MusicOff ();
		PlayerPrefs.SetInt ("Music", 0);
	}
	void OnClick_MusicOff(){
		SoundManager.Sound.Sound_ClickButton ();
		btn_MusicOn.gameObject.SetActive (true);
		MusicManager.Music.MusicOn ();
		PlayerPrefs.SetInt ("Music", 1);
	}
	/// <summary>
	/// Stores the target scene name before loading the Loading scene rather than the map directly.
	/// </summary>
	void OnClick_Start(){
		SoundManager.Sound.Sound_ClickButton ();
		PlayerPrefs.SetString ("scenesname", "Map_level");
		SceneManager.LoadScene ("Loading");
	}
	void OnClick_LeaderBoard(){
		SoundManager.Sound.Sound_ClickButton ();
	}
	void OnClick_FreeCoins(){
		SoundManager.Sound.Sound_ClickButton ();
	}
	void OnClick_Rate(){
		SoundManager.Sound.Sound_ClickButton ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
	}
}
