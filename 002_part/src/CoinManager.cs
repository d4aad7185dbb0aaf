using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays coins on the table from the coin prefabs, one prefab for each CoinType.
/// </summary>
public class CoinManager : MonoBehaviour
{
	public List<CoinBase> CoinPrefabs = new List<CoinBase>();

	/// <summary>
	/// type is the coin's CoinType (0 a plain coin, 10 a prize), face the prize's picture (1 to 9,
	/// 0 for other coins) and value what the coin is worth beyond a plain one (3 for a prize).
	/// </summary>
	public CoinBase CreateCoin(int type, int face, int value, Vector3 position, Quaternion rotation)
	{
		CoinBase prefab = CoinPrefabs.Find(item => (int)item.cointType == type);
		CoinBase coin = (CoinBase)Instantiate(prefab);
		coin.transform.position = position;
		coin.transform.rotation = rotation;
		coin.face = face;
		coin.value = value;
		return coin;
	}

	public void CreateBonusItem(Vector3 position, Quaternion rotation, int type)
	{
		GameManager.instance.AddCon(CreateCoin(type, 0, 0, position, rotation));
	}

	public void GetOneCoin(float x, float y, float z, Quaternion rotation)
	{
		GameManager.instance.AddCon(CreateCoin((int)CoinBase.CoinType.CoinWalk, 0, 0, new Vector3(x, y, z), rotation));
	}

	/// <summary>
	/// A GiantCoin while the level is basic, else any of the bonus types.
	/// </summary>
	public void GenerateRandomBonus()
	{
		CoinBase.CoinType[] bonusTypes = { CoinBase.CoinType.Coin, CoinBase.CoinType.GiantCoin, CoinBase.CoinType.XP15, CoinBase.CoinType.CoinWall };
		CoinBase.CoinType type = CoinBase.CoinType.GiantCoin;
		if (!ScoreManager.instance.isBasicLevel())
		{
			type = bonusTypes[Random.Range(0, bonusTypes.Length)];
		}
		GameManager.instance.ReplaceRandonCoinWithBonus((int)type);
	}
}
