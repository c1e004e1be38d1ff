/// <summary>
/// Ad and more-games calls that Platform makes through one shared object.
/// </summary>
public interface AdsInterface
{
	void Init();

	void ShowBanner();

	void ShowInterstitialAds();

	void ShowMoreGames();
}
