/*
 * Forwards ad, rating, more-games and analytics requests from C# to the running Android activity
 * by calling named Java methods on it. Init must run first: it looks up the current activity
 * through the UnityPlayer class and stores it in static fields that every instance shares. Until
 * then, each forwarding method checks that activity for null and does nothing.
 */
using UnityEngine;


public class AdsAndroid : AdsInterface
{
		public static AndroidJavaClass jc;
		public static AndroidJavaObject currentActivity;
	
		public void Init()
		{
				// Because the fields are static, only the first Init across all instances does the
				// lookup, and later calls reuse the cached activity.
				if (currentActivity == null) {
						jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
						currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");	
				}
		}

		public void ShowBanner()
		{ 
				if (currentActivity != null) {	
						currentActivity.Call ("internalShowFeatureView");
				}
		}

		public void HideBanner()
		{
				if (currentActivity != null) {	
						currentActivity.Call ("internalHideFeatureView");
				}
		}
	
		public void ShowInterstitialAds()
		{
				if (currentActivity != null) {
						currentActivity.Call ("internalShowInterstitial");
				}
		}
	
		public void ShowRewardVideoAds()
		{
		}

		public void RewardVideoCallBack (string msg)
		{
		}
	
		public void ShowMoreGames ()
		{
				if (currentActivity != null) {
						currentActivity.Call ("internalMoreGames");
				}
		}
		
		public void Rating ()
	{
				if (currentActivity != null) {
						currentActivity.Call ("internalRating");
				}
		}

		public void FlurryLogEvent (string eventName)
	{
				if (currentActivity != null) {
						// Arguments go in an object array in the Java method's parameter order;
						// here that is just the event name.
						currentActivity.Call ("flurryLogEvent",new object[]{eventName});
				}
		}

		public void FlurryLogEventMap (string title, string name, string value)
	{
		
				if (currentActivity != null) {
						currentActivity.Call ("flurryLogEventMap",new object[]{title, name, value});
				}
		}

		public void ShareImageOrText (string imagePath, string text, int extraData)
		{
		}
	
		public void ToastLong (string toastString)
		{
		}
}
