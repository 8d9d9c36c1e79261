// Stand-in for the ads service (UnityEngine.Advertisements), not the service: every ad is ready, and
// showing one prints its placement and reports it finished.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		public static bool IsReady (string placementId) {
			return true;
		}

		public static void Show (string placementId) {
			Show (placementId, new ShowOptions ());
		}

		public static void Show (string placementId, ShowOptions showOptions) {
			Console.WriteLine ("ad: " + placementId);
			showOptions.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
