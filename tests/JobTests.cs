/*
 * Drives the game's scripts through Program.Play lines and checks what they print, which objects
 * are shown and what settings they save. The static constructor serves the files of stubs/adgame
 * on a local port and builds the scene once for all tests. Each test's constructor then clears
 * saved settings, turns sound on, sets time scale to 1 and clears gameOver, so every test starts
 * from the same state. The tests share that one scene and other static state, which is why
 * parallel runs are turned off.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The jobs of ../shared/JOBS.md, through the example's scene; stubs/adgame is served first.
public class JobTests {
	static JobTests () {
		var server = new HttpListener ();
		server.Prefixes.Add ("http://127.0.0.1:8000/");
		server.Start ();
		// Resolved from the test build folder; the request path, such as /adgame.txt, is appended
		// to it, so each address maps to the file of that name there.
		var folder = Path.Combine (AppContext.BaseDirectory, "../../../../stubs/adgame");
		Task.Run (() => {
			// Requests are answered one at a time on a pool thread for as long as the test run
			// lasts.
			while (true) {
				var context = server.GetContext ();
				context.Response.OutputStream.Write (File.ReadAllBytes (folder + context.Request.Url.AbsolutePath));
				context.Response.Close ();
			}
		});
		Program.StartScene ("http://127.0.0.1:8000/adgame.txt");
	}

	public JobTests () {
		PlayerPrefs.DeleteAll ();
		SoundManager.Sound.SoundOn ();
		Time.timeScale = 1;
		Game.gameOver = false;
	}

	static GameManagerBehavior Game { get { return Find ("GameManager").GetComponent<GameManagerBehavior> (); } }

	static GameObject Find (string name) { return GameObject.Find (name); }

	static string Play (params string[] lines) {
		var output = new StringWriter ();
		// A fresh writer each call, so the returned text holds only what these lines printed.
		Console.SetOut (output);
		foreach (var line in lines) {
			Program.Play (line);
		}
		return output.ToString ();
	}

	[Fact]
	public void ExitShowsItsPanel () {
		Find ("panel_Exit").SetActive (false);
		Assert.Contains ("SoundClick plays", Play ("click btn_Exit"));
		Assert.True (Find ("panel_Exit").activeSelf);
	}

	[Fact]
	public void SoundButtonsMuteAndSave () {
		Assert.Contains ("SoundClick plays", Play ("click btn_SoundOn"));
		Assert.False (Find ("btn_SoundOn").activeSelf);
		Assert.True (SoundManager.Sound.SoundGun.mute);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Play ("click btn_SoundOff");
		Assert.True (Find ("btn_SoundOn").activeSelf);
		Assert.False (SoundManager.Sound.SoundClick.mute);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
	}

	[Fact]
	public void MusicButtonsSilenceAndPlay () {
		Play ("click btn_MusicOn");
		Assert.False (Find ("btn_MusicOn").activeSelf);
		Assert.True (MusicManager.Music.BackgroundMusic.mute);
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.Contains ("BackgroundMusic plays", Play ("click btn_MusicOff"));
		Assert.True (Find ("btn_MusicOn").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
	}

	[Fact]
	public void FirstLaunchKeepsTheLayoutAndLaterOnesShowTheSavedSettings () {
		Find ("btn_SoundOn").SetActive (true);
		Find ("btn_MusicOn").SetActive (false);
		Assert.Contains ("BackgroundMusic plays", Play ("send Menu OnEnable", "send SoundManager Start", "send MusicManager Start"));
		Assert.True (Find ("btn_SoundOn").activeSelf);
		Assert.False (Find ("btn_MusicOn").activeSelf);
		// The first launch saves FirstOnApp and Sound as 1 while the buttons stay as they were set
		// above.
		Assert.Equal ((1, 1), (PlayerPrefs.GetInt ("FirstOnApp"), PlayerPrefs.GetInt ("Sound")));
		Play ("pref Sound 0", "send Menu OnEnable", "send SoundManager Start");
		Assert.False (Find ("btn_SoundOn").activeSelf);
		Assert.True (Find ("btn_MusicOn").activeSelf);
		Assert.True (SoundManager.Sound.SoundGun.mute);
	}

	[Fact]
	public void StartSavesTheMapAndLoadsLoading () {
		Assert.Contains ("LoadScene Loading", Play ("click btn_Start"));
		Assert.Equal ("Map_level", PlayerPrefs.GetString ("scenesname"));
	}

	[Fact]
	public void RateOpensTheStorePage () {
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.example.app", Play ("click btn_Rate"));
	}

	[Fact]
	public void FreeCoinsOnlyClicks () {
		Assert.Equal ("SoundClick plays", Play ("click btn_Freecoins").Trim ());
	}

	[Fact]
	public void LeaderboardSignsInThenSubmitsTheTotalAndNextLevel () {
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		// The expected total 15 is 10 + 5, leaving out HighScore_4's 100 when TotalLevelDone is 2,
		// and the expected level 3 is TotalLevelDone plus one.
		var output = Play ("pref TotalLevelDone 2", "pref HighScore_1 10", "pref HighScore_3 5", "pref HighScore_4 100", "click btn_LeaderBoard");
		Assert.Contains ("Connect", output);
		// While disconnected the first click only connects; the stub's Connect sets the state, so
		// the next click submits.
		Assert.DoesNotContain ("Submit", output);
		output = Play ("click btn_LeaderBoard");
		// The trailing newline makes the match exact, so a total such as 150 would not pass.
		Assert.Contains ("SubmitScoreById LEADERBOARD_ID_TOTAL_HIGHSCORE 15\n", output);
		Assert.Contains ("SubmitScoreById LEADERBOARD_ID_LEVEL 3\n", output);
		Assert.Contains ("ShowLeaderBoardsUI", output);
		// With TotalLevelDone 40 the submitted level is still 32.
		Assert.Contains ("SubmitScoreById LEADERBOARD_ID_LEVEL 32\n", Play ("pref TotalLevelDone 40", "click btn_LeaderBoard"));
	}

	[Fact]
	public void LDConectSubmitsWithoutTheScreenAndShowOnlyShows () {
		GooglePlayConnection.State = GPConnectionState.STATE_CONNECTED;
		var output = Play ("pref HighScore_1 7", "send Menu LDConect");
		Assert.Contains ("SubmitScoreById LEADERBOARD_ID_TOTAL_HIGHSCORE 7\n", output);
		Assert.Contains ("SubmitScoreById LEADERBOARD_ID_LEVEL 1\n", output);
		Assert.DoesNotContain ("ShowLeaderBoardsUI", output);
		Assert.Equal ("ShowLeaderBoardsUI", Play ("send Menu showLeaderBoad").Trim ());
	}

	[Fact]
	public void BannerShowsARandomGameOnlineAndHidesOffline () {
		var moreGames = Find ("MoreGames").GetComponent<Loaddatajson> ();
		var name = Find ("name").GetComponent<Text> ();
		var banner = Find ("showads").GetComponent<Image> ();
		name.text = "";
		banner.sprite = null;
		// The banner's name and its 4x2 icon are expected to come from the files under
		// stubs/adgame, through the local server.
		Assert.Contains ("showads shown", Play ("send MoreGames Start"));
		Assert.Contains (name.text, new[] { "Sawblade", "Bulletstorm" });
		Assert.Equal ((4, 2), (banner.sprite.texture.width, banner.sprite.texture.height));
		Assert.Contains ("OpenURL http://127.0.0.1:8000/games/" + name.text, Play ("send MoreGames ClicAds"));
		name.text = "";
		// Nothing is expected to answer on port 9, so the fetch fails and the banner must hide
		// with no Found line; urlcheck is put back before the asserts, so a failed assert cannot
		// leave it pointing there.
		moreGames.urlcheck = "http://127.0.0.1:9/";
		var output = Play ("send MoreGames Start");
		moreGames.urlcheck = moreGames.urladgame;
		Assert.Contains ("showads hidden", output);
		Assert.DoesNotContain ("Found", output);
		Assert.Equal ("", name.text);
	}

	[Fact]
	public void OnlyAFinishedOrSkippedAdGivesOneMoreHealth () {
		// Each pair is an ad result and the health expected after one bonus click from 0; none
		// means no ad is ready, as the stub's IsReady reports.
		foreach (var (result, health) in new[] { ("Finished", 1), ("Skipped", 1), ("Failed", 0), ("none", 0) }) {
			Game.gameOver = true;
			Game.health = 0;
			Find ("Defeat").SetActive (true);
			Play ("ad " + result, "click Btn_BonusHealth");
			Assert.Equal (health, Game.health);
			// Health 0 means the ad gave nothing, so play must stay over and the defeat panel
			// shown.
			Assert.Equal (health == 0, Game.gameOver);
			Assert.Equal (health == 0, Find ("Defeat").activeSelf);
		}
	}

	[Fact]
	public void PausePanelButtons () {
		var pause = Find ("panel_Pause");
		Time.timeScale = 0;
		pause.SetActive (true);
		Assert.Contains ("SoundGun plays", Play ("click btn_Resume"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (pause.activeSelf);
		Time.timeScale = 0;
		// Home sets time scale back to 1 and saves Map_Level with a capital L, where btn_Start
		// saves Map_level.
		Assert.Contains ("LoadScene Loading", Play ("click btn_Home"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Map_Level", PlayerPrefs.GetString ("scenesname"));
		pause.SetActive (true);
		Play ("click btn_Quit");
		Assert.True (Find ("panel_BeforePlay").activeSelf);
		Assert.False (pause.activeSelf);
		Time.timeScale = 0;
		pause.SetActive (true);
		Play ("click btn_Shopping");
		Assert.False (pause.activeSelf);
		Assert.True (Find ("panel_Shopping").activeSelf);
		// Shopping swaps the panels but leaves the game paused.
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void DragMovesThePlayerOnlyWithAFingerWhilePlaying () {
		var player = Find ("Player").transform;
		var start = player.position = new Vector3 (1, 1, 0);
		Input.touches.Clear ();
		// With no touches the drag leaves the player where it was.
		Play ("send Player OnMouseDrag");
		Assert.Equal (start, player.position);
		Game.gameOver = true;
		// A touch while the game is over is ignored as well.
		Play ("touch 3 4", "send Player OnMouseDrag");
		Assert.Equal (start, player.position);
		Game.gameOver = false;
		Play ("send Player OnMouseDrag");
		// With a touch and play going on, the player goes to the touch point, which the stub
		// camera maps one to one, and z becomes -2.
		Assert.Equal (new Vector3 (3, 4, -2), player.position);
	}

	[Fact]
	public void SawSpinsByTheFrameTime () {
		var saw = Find ("Saw").transform;
		var z = saw.eulerAngles.z;
		Play ("send Saw Update");
		// At time scale 1 deltaTime is 1/60, so one Update turns the saw 100 / 60, about 1.667
		// degrees; precision 3 absorbs float rounding.
		Assert.Equal (z + 100f / 60f, saw.eulerAngles.z, 3);
	}

	[Fact]
	public void StopAnimationEndsTheHit () {
		var animator = Find ("Bullet").GetComponent<Animator> ();
		animator.SetBool ("Hit", true);
		Play ("send Bullet stop_animation");
		Assert.False (animator.GetBool ("Hit"));
	}
}
