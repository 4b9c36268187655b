/*
 * Holds static ad identifier tables and two start-up calls: one loads the interstitial for the
 * single unit ID, the other initializes the advertising manager singleton with a null argument.
 */
using UnityEngine;
using UnityEngine.Advertisements;


namespace ADs
{
	public class VidioList
	{
		public static string gGameID = "UNITY_ADS_GAME_ID";
		public static string[] gAdColonyZoneIDs = new string[]
		{
			"ADCOLONY_ZONE_ID_1",
			"ADCOLONY_ZONE_ID_2"
		};
		public static string[] gUnityZoneIDs = new string[]
		{
			"turnUndeadAd01",
			"turnUndeadAd02",
			"turnUndeadAd03"
		};
	}

	public class InterstitialList
	{
		public static string g01 = "ADMOB_INTERSTITIAL_UNIT_ID";
	}

	public class ADs
	{
		public static void initADMobs()
		{
			ADMobConnect.onLoadAdMobInterstitial(InterstitialList.g01);
		}
		public static void initADs()
		{
			SingletonObject<AdvertisingMgr>.instance.onInitalize(null);
		}
	}
}//end
