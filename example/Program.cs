// Does the engine's part: builds the menu's and the game scene's objects, starts them, then plays
// the commands typed on standard input, one a line.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Program {
	/// <summary>
	/// Every object Make builds, in build order; only these get the start messages, so objects made
	/// by Part, and the name object, never do.
	/// </summary>
	static List<GameObject> scene = new List<GameObject> ();

	public static void Main (string[] args) {
		StartScene (args.Length > 0 ? args [0] : "");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Play (line);
			} catch (Exception e) {
				// A bad line reports its innermost exception and reading goes on; errors thrown
				// inside a script reach here wrapped by reflection, which GetBaseException
				// unwraps.
				Console.WriteLine ("can't play '" + line + "': " + e.GetBaseException ().Message);
			}
		}
	}

	// Both of Loaddatajson's addresses point at the ad list.
	public static void StartScene (string adgameUrl) {
		Make ("Menu", typeof (Main), typeof (GPPS));
		var moreGames = Make ("MoreGames", typeof (Loaddatajson)).GetComponent<Loaddatajson> ();
		moreGames.urlcheck = moreGames.urladgame = adgameUrl;
		// Make adds neither an Image to the showads object Part made for Loaddatajson nor its
		// child Text called name, so both are added here.
		moreGames.showads.AddComponent<Image> ();
		new GameObject ("name").AddComponent<Text> ().transform.parent = moreGames.showads.transform;
		Make ("SoundManager", typeof (SoundManager));
		Make ("MusicManager", typeof (MusicManager));
		Make ("GameManager", typeof (GameManagerBehavior));
		Make ("Defeat", typeof (Defeat), typeof (UnityAds));
		Make ("Pause", typeof (PauseInGame));
		Make ("Player", typeof (MovePlayer));
		Make ("Saw", typeof (Rotate));
		Make ("Bullet", typeof (StopHitBullet), typeof (Animator)).GetComponent<Animator> ().SetBool ("Hit", true);
		// Each message reaches every object before the next message starts, so every Awake runs
		// before any OnEnable or Start, and a Start may use statics such as Defeat.instance.
		foreach (var message in new[] { "Awake", "OnEnable", "Start" }) {
			foreach (var o in scene) {
				o.SendMessage (message);
			}
		}
	}

	// Fills each public Button, GameObject and AudioSource field as the inspector does.
	static GameObject Make (string name, params Type[] scripts) {
		var o = new GameObject (name);
		foreach (var script in scripts) {
			var component = o.AddComponent (script);
			// DeclaredOnly keeps the inherited gameObject field from being replaced; fields of
			// other types keep their defaults.
			foreach (var field in script.GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (field.FieldType.IsSubclassOf (typeof (UnityEngine.Object))) {
					field.SetValue (component, Part (field.Name, field.FieldType));
				}
			}
		}
		scene.Add (o);
		return o;
	}

	// One object a name; panels start hidden.
	static object Part (string name, Type type) {
		// A name already in use, whether made by Make or by an earlier field, is reused, so fields
		// named alike in different scripts share one object.
		var o = GameObject.Find (name) ?? new GameObject (name);
		if (name.StartsWith ("panel_")) {
			o.SetActive (false);
		}
		// A component field gets that object's component, added if missing: a Button field
		// btn_Start yields a btn_Start object that click can find.
		return type == typeof (GameObject) ? o : o.GetComponent (type) ?? o.AddComponent (type);
	}

	public static void Play (string line) {
		// An empty line gives no words and words[0] throws, which Main reports like any other
		// error.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words [0]) {
		case "click":
			GameObject.Find (words [1]).GetComponent<Button> ().onClick.Invoke ();
			break;
		case "send":
			GameObject.Find (words [1]).SendMessage (words [2]);
			break;
		case "touch":
			Input.touches = new List<Touch> { new Touch { position = new Vector2 (float.Parse (words [1]), float.Parse (words [2])) } };
			break;
		case "ad":
			// Enum.Parse here is case-sensitive, so the word must read Finished, Skipped or Failed
			// exactly.
			Advertisement.nextResult = words [1] == "none" ? null : Enum.Parse<ShowResult> (words [1]);
			break;
		case "pref":
			PlayerPrefs.SetInt (words [1], int.Parse (words [2]));
			break;
		case "show":
			Show ();
			break;
		default:
			throw new FormatException ("no such command");
		}
	}

	static void Show () {
		var game = GameObject.Find ("GameManager").GetComponent<GameManagerBehavior> ();
		var player = GameObject.Find ("Player").transform.position;
		// With no sprite set the icon prints as a bare x.
		var icon = GameObject.Find ("showads").GetComponent<Image> ().sprite?.texture;
		Console.WriteLine ($"timeScale {Time.timeScale} gameOver {game.gameOver} health {game.health} Player {player.x},{player.y},{player.z}"
			+ $" Saw {GameObject.Find ("Saw").transform.eulerAngles.z} Hit {GameObject.Find ("Bullet").GetComponent<Animator> ().GetBool ("Hit")}"
			+ $" banner '{GameObject.Find ("name").GetComponent<Text> ().text}' icon {icon?.width}x{icon?.height} Sound {PlayerPrefs.GetInt ("Sound")}"
			+ $" Music {PlayerPrefs.GetInt ("Music")} FirstOnApp {PlayerPrefs.GetInt ("FirstOnApp")} scenesname '{PlayerPrefs.GetString ("scenesname")}'");
	}
}
