// Stand-in for TsAdsManager, the game's ads manager (ad networks and the store page): a plain
// stand-in that logs which ad or page it would show, and shows nothing.
using UnityEngine;

public static class TsAdsManager
{
	public static void ShowChartboost() { Debug.Log("TsAdsManager: a Chartboost ad"); }
	public static void ShowUnityAd() { Debug.Log("TsAdsManager: a Unity ad"); }
	public static void RateUs() { Debug.Log("TsAdsManager: the rate-us page"); }
}
