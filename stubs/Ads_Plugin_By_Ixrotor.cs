// Stand-in for the ad plugin (Ads_Plugin_By_Ixrotor): no ad service is rebuilt here. Each call
// prints which banner or interstitial it would show or remove, and does nothing else.
using System;

namespace Ads_Plugin_By_Ixrotor {
	public static class Plugins_Initilization {
		public static void Show_AdmobBanner_TL_Small ()
		{
			Console.WriteLine ("Ad: show small banner top left");
		}
		public static void Show_AdmobBanner_Med_BR ()
		{
			Console.WriteLine ("Ad: show medium banner bottom right");
		}
		public static void Remove_AdmobBanner_Med_BR ()
		{
			Console.WriteLine ("Ad: remove medium banner bottom right");
		}
		public static void Show_HeyZap_Interstitial ()
		{
			Console.WriteLine ("Ad: show HeyZap interstitial");
		}
		public static void Show_Unity_Interstital ()
		{
			Console.WriteLine ("Ad: show Unity interstitial");
		}
		public static void Level_Complete_Failed_Pause (string first, string second, string third)
		{
			Console.WriteLine ("Ad: show interstitial " + first + " " + second + " " + third);
		}
	}
}
