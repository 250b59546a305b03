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

	/// <summary>
	/// The interstitial is requested ahead, so that it has loaded over the network by the month end.
	/// </summary>
	void Start()
	{
		RequestInterAd();
	}

	void RequestInterAd()
	{
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	/// <summary>
	/// Shows the interstitial if it has loaded; a shown one is used up, so it is released and the next requested.
	/// </summary>
	public void StartInterAd()
	{
		if(!interstitial.IsLoaded())
			return;
		interstitial.Show();
		interstitial.Destroy();
		RequestInterAd();
	}
}
