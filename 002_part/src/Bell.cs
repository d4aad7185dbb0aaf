using UnityEngine;

/// <summary>
/// Lays a new prize at the first prize position whenever no prize is on the table.
/// </summary>
public class Bell : MonoBehaviour
{
	CoinManager coinManager;

	void Start()
	{
		coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
	}

	public void CheckBell()
	{
		GameManager gameManager = GameManager.instance;
		foreach (CoinBase coin in gameManager.CoinsList)
		{
			if (coin.cointType == CoinBase.CoinType.CoinPrize)
			{
				return;
			}
		}

		Transform prizePosition = gameManager.targetObjects.FirstPrizePosition;
		CoinBase prizeCoin = coinManager.CreateCoin((int)CoinBase.CoinType.CoinPrize, Random.Range(1, 10), 3, prizePosition.position, prizePosition.rotation);
		prizeCoin.soundIsPlay = true;
		gameManager.AddCon(prizeCoin);

		if (SoundManager.instance)
		{
			SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_PrizeGenerated, prizePosition.position);
		}
	}
}
