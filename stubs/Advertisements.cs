// Stand-in for Unity Ads (UnityEngine.Advertisements): always ready, and a shown video plays to its end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		public static bool IsReady () {
			return true;
		}

		public static bool IsReady (string placementId) {
			return true;
		}

		public static void Show () {
			Show (null, null);
		}

		public static void Show (string placementId, ShowOptions showOptions) {
			Debug.Log ("Ad: video shown" + (placementId == null ? "" : " (" + placementId + ")"));
			if (showOptions != null && showOptions.resultCallback != null) {
				showOptions.resultCallback (ShowResult.Finished);
			}
		}
	}
}
