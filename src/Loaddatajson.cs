using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using JsonService;
using UnityEngine.UI;

public class Loaddatajson : MonoBehaviour
{   
	string _getdata;
	
	private List<Listgame> Listlinkgame = new List<Listgame>();
	
	public List<object> socorelist;
	public GameObject showads;
	public string urlcheck = "http://google.com";
	public string urladgame = "http://203.0.113.40/adgame.txt";
	
	private string jsondata;
	private string urlimg;
	private string urlicon;
	
	int valuechek;
	
	void Start ()
	{
		StartCoroutine (checkInternetConnection ());
	}
	
	public void ShowGameADS ()
	{
		int randoamd = UnityEngine.Random.Range (0, valuechek);
		showads.transform.FindChild ("name").gameObject.GetComponent<Text> ().text = Listlinkgame [randoamd].Name;
		urlimg = Listlinkgame [randoamd].Link;
		urlicon = Listlinkgame [randoamd].Linkimg;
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
		Application.OpenURL (urlimg);
	}
	
	IEnumerator Getimage ()
	{
		WWW www = new WWW (urlicon);
		yield return www;
		showads.GetComponent<Image> ().sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0, 0));
	}
	
	void LoadJson ()
	{
		Listlinkgame.Clear ();
		// Pull back the JSON file and convert it to a string.
		TextAsset file = Resources.Load ("jsondata") as TextAsset;
		_getdata = jsondata;
		Dictionary<string, object> dictionary = Json.Deserialize (_getdata) as Dictionary<string, object>;
		Dictionary<string, object> json = (Dictionary<string, object>)dictionary ["moregame"];
		Dictionary<string, object> json2 = (Dictionary<string, object>)dictionary ["amount"];
		Dictionary<string, object> json3 = (Dictionary<string, object>)json ["1"];
		valuechek = int.Parse (json2 ["number"].ToString ());
		for (int i = 1; i <= valuechek; i++) {
			Dictionary<string, object> json4 = (Dictionary<string, object>)json [i.ToString ()];
			Listgame _data = new Listgame (json4 ["name"].ToString (), json4 ["link"].ToString (), json4 ["icon"].ToString ());
			Listlinkgame.Add (_data);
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
			jsondata = w.text.ToString ();
			Debug.Log ("Found ... ==>" + w.text.ToString () + "<==");
			LoadJson ();
		}
	}
	
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (1f);
		ShowGameADS ();
	}
	
}
