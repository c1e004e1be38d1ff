// Stand-in for the Chartboost ad service, which is not reached from here: an interstitial prints
// "chartboost: interstitial <location>".
using System;

namespace ChartboostSDK
{
	public enum CBLocation { HomeScreen }

	public class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Console.WriteLine("chartboost: interstitial " + location); }
	}
}
