public interface AdsInterface
{
	void Init();

	void ShowBanner();

	void HideBanner();

	void ShowInterstitialAds();

	void ShowRewardVideoAds();

	void RewardVideoCallBack(string msg);

	void ShowMoreGames();

	void Rating();

	void FlurryLogEvent(string eventName);

	void FlurryLogEventMap(string title, string name, string value);

	void ShareImageOrText(string imagePath, string text, int extraData);

	void ToastLong(string toastString);
}
