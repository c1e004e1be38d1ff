/// <summary>
/// The game's calls to the platform, all through one AdsAndroid, made and Init'ed on first use.
/// </summary>
public class Platform
{
	private static AdsInterface ads;

	private static AdsInterface Ads
	{
		get
		{
			if (ads == null)
			{
				ads = new AdsAndroid();
				ads.Init();
			}
			return ads;
		}
	}

	public static void ShowAdmobBanner()
	{
		Ads.ShowBanner();
	}

	public static void ShowAdmobInterstitial()
	{
		Ads.ShowInterstitialAds();
	}

	public static void ShowMoreGames()
	{
		Ads.ShowMoreGames();
	}

	/// <summary>
	/// Tells the activity to hide its loading view.
	/// </summary>
	public static void HideFakeLoading()
	{
		// Init looks the activity up, if the ads have not done so yet.
		Ads.Init();
		if (AdsAndroid.currentActivity != null)
		{
			AdsAndroid.currentActivity.Call("internalHideFakeLoading");
		}
	}
}
