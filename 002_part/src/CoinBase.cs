using UnityEngine;

/// <summary>
/// The coin's component: its type, and what CoinManager.CreateCoin was given for it, so that a saved
/// coin is laid again the same.
/// </summary>
public class CoinBase : MonoBehaviour
{
	public enum CoinType
	{
		CoinWalk = 0,
		Coin = 1,
		CoinPrize = 10,
		GiantCoin = 11,
		XP15 = 12,
		CoinWall = 13
	}

	public CoinType cointType;
	public bool soundIsPlay;
	public int face;
	public int value;
}
