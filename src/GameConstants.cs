/// <summary>
/// Values shared across scenes for the whole run: the rate-us counters and the remove-ads key.
/// </summary>
public static class GameConstants
{
	public const string remove_Ads_Preference_Tag = "RemoveAds";
	public static int gamePlayCount;
	public static int firstRateUs;
	public static int alternativeRateUs;
}
