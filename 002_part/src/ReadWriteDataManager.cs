using UnityEngine;
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;

/// <summary>
/// Saves the score, the wait time and the coins on the table as JSON in one file, and lays them
/// again from it.
/// </summary>
public class ReadWriteDataManager : MonoBehaviour
{
	public class CoinData
	{
		public int Type;
		public int Face;
		public int Value;
		public Vector3 Position;
		public Quaternion Rotation;
	}

	public class UserData
	{
		public ScoreData Score;
		public float PauseTime;
		public List<CoinData> Coins = new List<CoinData>();
	}

	string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "userdata.json"); }
	}

	public void SaveToUserData()
	{
		UserData data = new UserData();
		data.Score = ScoreManager.instance.GetScoreData();
		data.PauseTime = GameManager.instance.GetPauseTime();
		foreach (CoinBase coin in GameManager.instance.CoinsList)
		{
			data.Coins.Add(new CoinData { Type = (int)coin.cointType, Face = coin.face, Value = coin.value, Position = coin.transform.position, Rotation = coin.transform.rotation });
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath, JsonWriter.Serialize(data));
	}

	/// <summary>
	/// False when nothing was saved yet.
	/// </summary>
	public bool LoadFromUserData()
	{
		if (!File.Exists(FilePath))
		{
			return false;
		}
		UserData data = JsonReader.Deserialize<UserData>(File.ReadAllText(FilePath));
		CoinManager coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
		foreach (CoinData coin in data.Coins)
		{
			GameManager.instance.AddCon(coinManager.CreateCoin(coin.Type, coin.Face, coin.Value, coin.Position, coin.Rotation));
		}
		ScoreManager.instance.SetScoreLoadData(data.Score);
		GameManager.instance.SetPauseTime(data.PauseTime);
		return true;
	}
}
