using UnityEngine;

/// <summary>
/// Keeps which ad network shows the next video and the banner, and credits rewards through
/// ScoreManager, whose labels are the only store of the totals.
/// </summary>
public class SImpanData : MonoBehaviour
{
	string playerVideoAds = "ac";
	string playerBannerAds = "ac";

	public string GetPlayerVideoAds()
	{
		return playerVideoAds;
	}

	public void SetPlayerVideoAds(string ads)
	{
		playerVideoAds = ads;
	}

	public void SetPlayerBannerAds(string ads)
	{
		playerBannerAds = ads;
	}

	public void SetPlayerActualDiamonds(int count)
	{
		ScoreManager.instance.SetRewardedDiamondsCount(count);
	}

	public void SetPlayerActualCoins(int count)
	{
		ScoreManager.instance.SetRewardedCoinsCount(count);
	}
}
