// Stand-in for the ad service: it never has an ad of its own. An ad counts as loaded only when
// a test sets `loaded`, and showing one only counts the request.
namespace AMEvents {
	public static class Ad {
		public static class Interstitial {
			public static bool loaded;
			public static int shown;

			public static bool IsInterstitialLoaded() {
				return loaded;
			}

			public static void ShowMandatoryInterstitial() {
				shown++;
			}
		}
	}
}
