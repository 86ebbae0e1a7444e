/*
 * Holds public static string settings that any code in the process reads directly; none is const
 * or readonly, so a runtime assignment changes what every later reader sees.
 */
namespace ZalviLin
{
    public class JAllIDS
    {

		/// <summary>
		/// Equals the file name at the end of urlxml, so editing one without the other leaves them
		/// mismatched.
		/// </summary>
		public static string gamexmlid = "bottleshootarcherygames";

		public static string bannerId = "YOUR_ADMOB_BANNER_ID";
		public static string intId = "YOUR_ADMOB_INTERSTITIAL_ID";
		public static string rewardId = "YOUR_ADMOB_REWARDED_ID";

		public static string heyId = "YOUR_HEYZAP_ID";
		public static string unityId = "YOUR_UNITY_ADS_ID";
		public static string cloudId = "YOUR_CLOUD_ID";

		public static string urlxml = "http://northwindstudio.example/mobilegames/datagames/bottleshootarcherygames.xml";

		public static string moregameUrl = "https://play.google.com/store/apps/developer?id=Northwind+Studio";
		public static string facebookPage = "https://www.facebook.com/northwindstudio/";
		public static string picsUrl = "https://sites.google.com/a/northwindstudio.example/northwind-studio/allurl-mg/";
		public static string youtubesubUrl = "https://www.youtube.com/channel/YOUR_CHANNEL_ID";

		public static string rateUrlIOS = "https://itunes.apple.com/us/app/example-app/id0000000000";

	}

}
