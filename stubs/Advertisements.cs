// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it plays no video. It is always
// ready and hands the callback the result that a caller set in result, Finished unless told otherwise.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string placementId) => true;

		public static void Show (string placementId, ShowOptions showOptions) {
			Debug.Log("Advertisement.Show " + placementId + ": " + result);
			showOptions.resultCallback(result);
		}
	}
}
