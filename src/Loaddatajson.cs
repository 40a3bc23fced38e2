/*
 * Shows a cross-promotion ad for a randomly chosen game. Start probes urlcheck: on error the
 * showads object is hidden; otherwise it is shown and Check downloads urladgame into jsondata.
 * LoadJson then rebuilds the list and gameCount and calls ShowGameADS, which puts one entry's name
 * in the "name" child, keeps its link in urlgame for ClicAds and starts Getimage on urlicon.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using JsonService;
using UnityEngine.UI;

public class Loaddatajson : MonoBehaviour
{   
	private List<Listgame> Listlinkgame = new List<Listgame>();
	
	public List<object> socorelist;
	public GameObject showads;
	public string urlcheck = "http://google.com";
	public string urladgame = "http://203.0.113.40/adgame.txt";
	
	private string jsondata;
	private string urlgame;
	private string urlicon;
	
	int gameCount;
	
	void Start ()
	{
		StartCoroutine (checkInternetConnection ());
	}
	
	public void ShowGameADS ()
	{
		// The integer overload excludes the upper bound, so with gameCount 3 the index is 0, 1 or
		// 2, matching the list LoadJson built.
		int randomIndex = UnityEngine.Random.Range (0, gameCount);
		showads.transform.FindChild ("name").gameObject.GetComponent<Text> ().text = Listlinkgame [randomIndex].Name;
		urlgame = Listlinkgame [randomIndex].Link;
		urlicon = Listlinkgame [randomIndex].Linkimg;
		StartCoroutine (Getimage());
	}
	
	IEnumerator checkInternetConnection ()
	{
		WWW www = new WWW (urlcheck);
		yield return www;
		if (www.error != null) {
			showads.SetActive (false);
		} else {
			showads.SetActive (true);
			StartCoroutine (Check ());
		}
	}
	
	public void ClicAds ()
	{
		Application.OpenURL (urlgame);
	}
	
	IEnumerator Getimage ()
	{
		WWW www = new WWW (urlicon);
		yield return www;
		// The sprite covers the whole downloaded texture, with its pivot at the bottom-left
		// corner.
		showads.GetComponent<Image> ().sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0, 0));
	}
	
	void LoadJson ()
	{
		Listlinkgame.Clear ();
		Dictionary<string, object> dictionary = Json.Deserialize (jsondata) as Dictionary<string, object>;
		Dictionary<string, object> moregame = (Dictionary<string, object>)dictionary ["moregame"];
		Dictionary<string, object> amount = (Dictionary<string, object>)dictionary ["amount"];
		gameCount = int.Parse (amount ["number"].ToString ());
		// Entries are read from a "moregame" object keyed "1" to the count in amount.number, so
		// for a number of 2 the keys "1" and "2" are read in that order.
		for (int i = 1; i <= gameCount; i++) {
			Dictionary<string, object> item = (Dictionary<string, object>)moregame [i.ToString ()];
			Listgame game = new Listgame (item ["name"].ToString (), item ["link"].ToString (), item ["icon"].ToString ());
			Listlinkgame.Add (game);
		}
		ShowGameADS ();
	}
	
	IEnumerator Check ()
	{
		WWW w = new WWW (urladgame);
		yield return w;
		if (w.error != null) {
			Debug.Log ("Error .. " + w.error);        
		} else {
			jsondata = w.text;
			Debug.Log ("Found ... ==>" + w.text + "<==");
			LoadJson ();
		}
	}
	
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (1f);
		ShowGameADS ();
	}
	
}
