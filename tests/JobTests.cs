using System;
using System.IO;
using UnityEngine;
using Xunit;

// The jobs of ../shared/JOBS.md, through the scene that the example builds once for the whole run.
public class JobTests {
	static JobTests () {
		Program.StartScene ("http://127.0.0.1:8000/adgame.txt");
	}

	public JobTests () {
		PlayerPrefs.DeleteAll ();
	}

	static string Play (params string[] lines) {
		var output = new StringWriter ();
		Console.SetOut (output);
		foreach (var line in lines) {
			Program.Play (line);
		}
		return output.ToString ();
	}

	[Fact]
	public void StartSavesTheMapAndLoadsLoading () {
		Assert.Contains ("LoadScene Loading", Play ("click btn_Start"));
		Assert.Equal ("Map_level", PlayerPrefs.GetString ("scenesname"));
	}
}
