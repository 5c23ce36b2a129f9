// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that unlocks flavours: a plain
// stand-in that answers as a store would. No ad is ever ready, unless a test's own call to
// SetNextResult says how the next ad ends; Show then hands that result to resultCallback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		static ShowResult? next;
		public static void SetNextResult(ShowResult result) { next = result; }
		public static bool isSupported => true;
		public static void Initialize(string gameId) { Debug.Log("Advertisement.Initialize " + gameId); }
		public static bool IsReady(string placementId) => next != null;
		public static void Show(string placementId, ShowOptions options)
		{
			var result = next.Value;
			next = null;
			options.resultCallback(result);
		}
	}
}
