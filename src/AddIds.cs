/// <summary>
/// Ad network ids and the more-games link. Replace the placeholders with the real ids before a
/// build.
/// </summary>
public static class AddIds
{
    public const string Appkey = "YOUR_IRONSOURCE_APP_KEY";
    public const string AdmobBannerId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    public const string MoreGamesURL = "YOUR_MORE_GAMES_URL";
}
