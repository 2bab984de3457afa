/// <summary>
/// Static UI text strings. Most contain a {0} placeholder for string formatting. They are mutable
/// fields, not constants, so they can be reassigned at runtime.
/// </summary>
public class StringLc
{
	public static string WatchVideoAds = "观看 {0} 视频广告";
	public static string WatchVideo = "观看 {0} 视频";
	public static string WatchVideoS = "观看 视频";
	public static string UnlockGun = "解锁抢";
	public static string WatchedVideo = "观看 {0} 视频";
	public static string PassedLevel = "请升级 {0}";
	public static string UnlockMap = "解锁地图";
	public static string NowPrice = "现在: ¥{0}";
	public static string Coins = "{0} 金币";
	public static string UnlockMapSuccess = "解锁 {0} 地图成功 Success.";
	public static string HasWatchedOneRewardAd = "观看一次奖励视频";
}
