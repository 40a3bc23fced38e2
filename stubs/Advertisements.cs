// Stand-in for the Unity Ads plug-in: it shows nothing and ends each ad as nextResult says.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		// How the next ad ends; null: no ad on offer. The example and the tests set it.
		public static ShowResult? nextResult = ShowResult.Finished;
		static bool initialized;
		public static bool isShowing;

		public static void Initialize (string gameId, bool testMode) { initialized = true; }
		public static bool IsReady (string zone) { return initialized && nextResult != null; }
		public static void Show (string zone, ShowOptions options) { options.resultCallback (nextResult.Value); }
	}
}
