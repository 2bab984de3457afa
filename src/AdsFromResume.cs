using UnityEngine;

/// <summary>
/// Shows the resume ad when the app comes back to the foreground, unless the player left on
/// purpose (rate, share, download), which clears bShowAdsFromResume.
/// </summary>
public class AdsFromResume : MonoBehaviour
{
	public static bool bShowAdsFromResume = true;
	public float preTime;

	void OnApplicationPause (bool paused)
	{
		if (!paused) {
			if (bShowAdsFromResume) {
				AdsManager.ShowAdsLc ();
			}
			bShowAdsFromResume = true;
		}
	}
}
