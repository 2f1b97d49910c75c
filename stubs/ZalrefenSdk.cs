// Stand-in for the ad and analytics SDK: each call prints what an ad or analytics call would do.
// No ad is shown and nothing is sent; the store page is a placeholder.
using UnityEngine;

public class ZalrefenSdk
{
	static ZalrefenSdk instance;

	public static ZalrefenSdk Instance { get { return instance ?? (instance = new ZalrefenSdk ()); } }

	public void LogEvent (string category, string action, string label, int value)
	{
		Debug.Log ("Analytics event: " + category + " / " + action + " / " + label + " / " + value);
	}

	public void LogScreen (string screen)
	{
		Debug.Log ("Analytics screen: " + screen);
	}

	public void ShowBanner ()
	{
		Debug.Log ("Ad: banner shown");
	}

	public void HideBanner ()
	{
		Debug.Log ("Ad: banner hidden");
	}

	public void ShowSequence (int place)
	{
		Debug.Log ("Ad: interstitial sequence " + place);
	}

	public void HideNative ()
	{
		Debug.Log ("Ad: native ad hidden");
	}

	public string MoreFunURL ()
	{
		return "https://store.invalid/more-games";
	}
}
