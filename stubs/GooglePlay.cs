// Stand-in for the Google Play sign-in and leaderboard plug-in: sign-in always succeeds, and
// what would reach the service is printed.
using System;

namespace SA.Common.Pattern {
	public class Singleton<T> where T : new () {
		public static readonly T Instance = new T ();
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection {
	public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;

	public void Connect () {
		Console.WriteLine ("Connect");
		State = GPConnectionState.STATE_CONNECTED;
	}
}

public class GooglePlayManager {
	public void SubmitScoreById (string leaderboardId, long score) { Console.WriteLine ("SubmitScoreById " + leaderboardId + " " + score); }
	public void ShowLeaderBoardsUI () { Console.WriteLine ("ShowLeaderBoardsUI"); }
}
