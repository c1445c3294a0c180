// Stand-in for the ads and analytics bridge: the flags the game raises. No ad or analytics service
// is reached.
public static class GoogleManager {
	public static bool sendScreen;
	public static bool loadAd;
	public static bool showAds;
}
