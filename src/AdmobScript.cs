using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows a full-screen interstitial ad; TimeManager asks for one at each month end in the free
/// edition. Only one instance is kept.
/// </summary>
public class AdmobScript : MonoBehaviour
{
	private static AdmobScript instance; //단일화를 위한 instance 객체

	public string interstitialId;
	private InterstitialAd interstitial;

	void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
	}

	public static AdmobScript Instance()
	{
		return instance;
	}

	public void StartInterAd()
	{
		// The ad of the previous month is released before a new one is requested.
		if(interstitial != null)
			interstitial.Destroy();
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
		if(interstitial.IsLoaded())
			interstitial.Show();
	}
}
