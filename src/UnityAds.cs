/*
 * Plays a Unity ad when the bonus-health button is clicked and, if the player watched or skipped
 * it, grants health through Defeat.instance.TakeHealthFinish.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;
using System;

public class UnityAds : MonoBehaviour {
	public Button Btn_BonusHealth;

	void Start(){
		Btn_BonusHealth.onClick.AddListener (delegate {
			ShowAd();
		});
	}
	void Awake(){
		Advertisement.Initialize ("UNITY_ADS_GAME_ID", true);
	}

	public void ShowAd (string zone = "") {
		if (SoundManager.Sound){
			SoundManager.Sound.Sound_ClickButton();
		}
		// An empty zone is turned into null so the default placement is used.
		if (String.Equals (zone, string.Empty)) {
			zone = null;
		}

		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhandler;

		// If no ad is ready, nothing is shown and the callback never runs, so no health is given.
		if(Advertisement.IsReady(zone)) {
			Advertisement.Show(zone, options);
		}
	}
	private void AdCallbackhandler(ShowResult result){
		switch(result){
		case ShowResult.Finished:
			Defeat.instance.TakeHealthFinish();
			break;
		case ShowResult.Skipped:
			Defeat.instance.TakeHealthFinish();
			break;
		case ShowResult.Failed:
			break;
		}
	}



	private IEnumerator WaitForAd (){
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		yield return null;
		while (Advertisement.isShowing){
			yield return null;
		}
		Time.timeScale = currentTimeScale;

	}
}
