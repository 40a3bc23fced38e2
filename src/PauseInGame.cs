/*
 * In-game pause menu: each button plays the click sound when a SoundManager instance exists, then
 * either resumes, returns to the map through the Loading scene, or swaps the pause panel for the
 * shop or pre-play panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PauseInGame : MonoBehaviour {
	public Button btn_Resume,btn_Home,btn_Quit,btn_Shopping;
	public GameObject panel_Pause,panel_Shopping,panel_BeforePlay;
	void Start () {
		btn_Resume.onClick.AddListener (() => {
			OnClick_Resume();
		});
		btn_Home.onClick.AddListener (() => {
			OnClick_Home();
		});
		btn_Quit.onClick.AddListener (() => {
			OnClick_Quit();
		});
		btn_Shopping.onClick.AddListener (() => {
			OnClick_Shopping();
		});
	}
	

	void Update () {
	
	}
	void OnClick_Resume(){
		// Unity's object check is false for a missing or destroyed SoundManager, so clicks stay
		// silent instead of throwing.
		if (SoundManager.Sound) {
			SoundManager.Sound.Sound_ClickButton ();
		}
		Time.timeScale = 1;
		if (SoundManager.Sound) {
			SoundManager.Sound.SoundGun.Play ();
		}
		panel_Pause.SetActive (false);
	}
	void OnClick_Home(){
		if (SoundManager.Sound) {
			SoundManager.Sound.Sound_ClickButton ();
		}
		// Time.timeScale is global and survives scene loads, so it is reset before leaving.
		Time.timeScale = 1;
		PlayerPrefs.SetString ("scenesname", "Map_Level");
		SceneManager.LoadScene ("Loading");
		
	}
	void OnClick_Quit(){
		if (SoundManager.Sound) {
			SoundManager.Sound.Sound_ClickButton ();
		}
		panel_BeforePlay.SetActive (true);
		panel_Pause.SetActive (false);
	}
	void OnClick_Shopping(){
		if (SoundManager.Sound) {
			SoundManager.Sound.Sound_ClickButton ();
		}
		panel_Pause.SetActive (false);
		panel_Shopping.SetActive (true);
	}
}
