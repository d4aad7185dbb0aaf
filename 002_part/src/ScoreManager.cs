/*
 * Tracks level progress, coins and diamonds by keeping them as text in UI labels and parsing that
 * text back on every change. The score label holds "current/target". SetScoreCoinsUp adds to the
 * current part, redraws the progress bar through SetScoreTexture and calls LevelUp once the target
 * is reached; LevelUp bumps the level label and derives the next target from the previous one.
 * SetScoreLoadData restores the labels from a ScoreData, and GetScoreData snapshots them back. The
 * instance is published in the static instance field and kept across scene loads.
 */
using UnityEngine;
using System;

public class ScoreManager : MonoBehaviour {

	int targetStartScore = 100;
	public SImpanData simpanData;

	/// <summary>
	/// Set in Awake; other scripts, such as the spin wheel, reach this object through it.
	/// </summary>
	public static ScoreManager instance;

	public GameObject	CoinsCount = null;
	public GameObject	DiamondsCount = null;

	public UILabel	Score = null;
	public UILabel	Level = null;

	public UIDrawTexture ScoreTexture = null;
	public float MaxScaleScoreTexture;

	/// <summary>
	/// Running score after the last SetScoreCoinsUp; it is set to 0 when no saved data is loaded.
	/// </summary>
	int currenctCoins = 0;
	/// <summary>
	/// Target for the current level, the number after the slash. CalculateLevelCoins and
	/// CalculateOldMaxCoinsCount both use it as their base, so it must hold the current level's
	/// target before either is called.
	/// </summary>
	int currentLevelMaxCoins = 0;
	int oldLevelMaxCoins = 0;

	InfoViewManager infoViewManager = null;

	/// <summary>
	/// Counts how many times isBasicLevel has returned true since the last level up.
	/// </summary>
	int nGiantCount = 0;

	/// <summary>
	/// Copies of the coin and diamond label text, refreshed in each Update and read by
	/// GetScoreData; they stay empty until the first Update.
	/// </summary>
	string CoinsCountString = string.Empty;
	string DiamondsCountString = string.Empty;

	void Awake()
	{
		instance = this;

		infoViewManager = FindObjectOfType( typeof( InfoViewManager ) ) as InfoViewManager;
		if( infoViewManager == null )
		{
			Debug.LogError( "InfoViewManager is not found!" );
		}

		DontDestroyOnLoad( this );
	}

	void Start()
	{
		CoinsCount = GameObject.FindGameObjectWithTag( "txtCoin" );
		DiamondsCount = GameObject.FindGameObjectWithTag( "txtDiamond" );

		// Draws the bar one second after start from whatever the labels hold at that moment.
		Invoke( "InitLevelBar", 1.0f );
	}

	public void InitLevelBar()
	{
		string textScore = Score.UI_Data.Text;
		
		// IndexOf returns -1 when there is no slash, and Substring then throws, so the label must
		// already be in "current/target" form.
		string firstScore = textScore.Substring( 0, textScore.IndexOf( "/" ) );
		
		string secondScore = textScore.Substring( textScore.IndexOf( "/" ) + 1, textScore.Length - textScore.IndexOf( "/" ) - 1 );
		
		SetScoreTexture( System.Convert.ToInt32( Level.UI_Data.Text ), System.Convert.ToInt32( firstScore ), System.Convert.ToInt32( secondScore ) );
	}

	int SetLevel()
	{
		int nLevel = 0;

		if( Level )
		{
			int count = System.Convert.ToInt32( Level.UI_Data.Text );
			count++;
			nLevel = count;

			Level.UI_Data.Text = count.ToString();
		}
		else
		{
			Debug.LogError( "Level Label is not assigned!" );
		}
		return nLevel;
	}

	/// <summary>
	/// Adds _count to the number before the slash and takes the target from currentLevelMaxCoins,
	/// not from the label. Example: "95/100" plus 7 gives 102, briefly shown as "102/100"; LevelUp
	/// then turns it into "102/203" and the level-up view opens. The surplus is carried over, not
	/// subtracted.
	/// </summary>
	public void SetScoreCoinsUp( int _count )
	{
		if( Score )
		{
			string textScore = Score.UI_Data.Text;
			
			string firstScore = textScore.Substring( 0, textScore.IndexOf( "/" ) );
			
			string secondScore = textScore.Substring( textScore.IndexOf( "/" ) + 1, textScore.Length - textScore.IndexOf( "/" ) - 1 );

			int count = System.Convert.ToInt32( firstScore );
			count += _count;

			currenctCoins = count;

			SetScoreTexture( System.Convert.ToInt32( Level.UI_Data.Text ), count, currentLevelMaxCoins );

			Score.UI_Data.Text = count.ToString() + "/" + currentLevelMaxCoins.ToString();

			// Reaching the target exactly also levels up. Only one level is gained per call, even
			// if count passes several targets.
			if( count >= currentLevelMaxCoins )
			{
				// Resets the isBasicLevel quota for the new level.
				nGiantCount = 0;

				LevelUp( count, currentLevelMaxCoins );

				infoViewManager.ViewLevelUp();
			}
		}
		else
		{
			Debug.LogError( "Score Label is not assigned!" );
		}
	}

	/// <summary>
	/// The coin total lives only in this label's text, which must parse as an integer.
	/// </summary>
	public void SetCoinsCount()
	{
		if( CoinsCount )
		{
			int count = System.Convert.ToInt32( CoinsCount.GetComponent<UnityEngine.UI.Text>().text );
			count ++;

			CoinsCount.GetComponent<UnityEngine.UI.Text>().text = count.ToString();
		}
		else
		{
			Debug.LogError( "CoinsCount Label is not assigned!" );
		}
	}
	public void SetRewardedCoinsCount(int coin)
	{
		Debug.LogError("CoinsCount");
		if( CoinsCount )
		{
			int count = System.Convert.ToInt32( CoinsCount.GetComponent<UnityEngine.UI.Text>().text );
			count += coin;
			
			CoinsCount.GetComponent<UnityEngine.UI.Text>().text = count.ToString();
		}
		else
		{
			Debug.LogError( "CoinsCount Label is not assigned!" );
		}
	}

	public void SetPartyCoinsCount( int _count )
	{
		if( CoinsCount )
		{
			int count = System.Convert.ToInt32( CoinsCount.GetComponent<UnityEngine.UI.Text>().text );
			count += _count;
			
			CoinsCount.GetComponent<UnityEngine.UI.Text>().text = count.ToString();
		}
		else
		{
			Debug.LogError( "CoinsCount Label is not assigned!" );
		}
	}
	public int GetCoinsCount()
	{
		return 	System.Convert.ToInt32( CoinsCount.GetComponent<UnityEngine.UI.Text>().text );
	}
	/// <summary>
	/// Returns the number before the slash in the score label.
	/// </summary>
	public int GetCurCount()
	{
		string textScore = Score.UI_Data.Text;
		
		string firstScore = textScore.Substring( 0, textScore.IndexOf( "/" ) );

		int count = System.Convert.ToInt32( firstScore );

		return count;
	}
	public int GetLevelMaxCoinsCount()
	{
		return currentLevelMaxCoins;
	}

	public void SetDiamondsCount()
	{
		if( DiamondsCount )
		{
			int count = System.Convert.ToInt32( DiamondsCount.GetComponent<UnityEngine.UI.Text>().text );
			count ++;
			
			DiamondsCount.GetComponent<UnityEngine.UI.Text>().text = count.ToString();
		}
		else
		{
			Debug.LogError( "CoinsCount Label is not assigned!" );
		}
	}
	public void SetRewardedDiamondsCount(int coin)
	{
		Debug.LogError("DiamondsCount");
		if( DiamondsCount )
		{
			int count = System.Convert.ToInt32( DiamondsCount.GetComponent<UnityEngine.UI.Text>().text );
			count += coin;
			
			DiamondsCount.GetComponent<UnityEngine.UI.Text>().text = count.ToString();
		}
		else
		{
			Debug.LogError( "DiamondsCount Label is not assigned!" );
		}
	}
	public void SetPartyDiamondsCount( int _count )
	{
		if( DiamondsCount )
		{
			int count = System.Convert.ToInt32( DiamondsCount.GetComponent<UnityEngine.UI.Text>().text );
			count += _count;
			
			DiamondsCount.GetComponent<UnityEngine.UI.Text>().text = count.ToString();
		}
		else
		{
			Debug.LogError( "DiamondsCount Label is not assigned!" );
		}
	}
	public int GetDiamondsCount()
	{
		return System.Convert.ToInt32( DiamondsCount.GetComponent<UnityEngine.UI.Text>().text );
	}

	/// <summary>
	/// Writes the saved strings into the labels, then re-reads the score label so that
	/// currentLevelMaxCoins and the bar match it. With null data it starts at level 1 with "0/100"
	/// and leaves the coin and diamond labels unchanged.
	/// </summary>
	public void SetScoreLoadData( ScoreData scoreData )
	{
		if( scoreData != null )
		{
			Level.UI_Data.Text = scoreData.Level;
			CoinsCount.GetComponent<UnityEngine.UI.Text>().text = scoreData.CoinsCount;
			DiamondsCount.GetComponent<UnityEngine.UI.Text>().text = scoreData.DiamondsCount;
			Score.UI_Data.Text = scoreData.Score;

			// Probes for the slash: a saved score without one makes Substring throw, and the catch
			// then rebuilds the target from the level.
			try
			{
				string scoreCheck = Score.UI_Data.Text.Substring( 0, Score.UI_Data.Text.IndexOf( "/" ) );
			}
			catch
			{
				// Each level's target is built on the one before, from level 1 up.
				int level = System.Convert.ToInt32( Level.UI_Data.Text );
				currentLevelMaxCoins = 0;
				// For level 3, cl=1 gives 0+100+0=100 and cl=2 gives 100+100+3=203.
				// CalculateLevelCoins(3) then gives 203+100+6=309, so "50" becomes "50/309".
				for( int cl = 1 ; cl < level ; cl++ )
				{
					currentLevelMaxCoins = CalculateLevelCoins( cl );
				}
				int coins = CalculateLevelCoins( level );
				Score.UI_Data.Text = Score.UI_Data.Text + "/" + coins.ToString();
			}
		}
		else
		{
			Level.UI_Data.Text = "1";
			Score.UI_Data.Text = "0/100";
			currenctCoins = 0;
		}

		string textScore = Score.UI_Data.Text;
		
		string firstScore = textScore.Substring( 0, textScore.IndexOf( "/" ) );
		
		string secondScore = textScore.Substring( textScore.IndexOf( "/" ) + 1, textScore.Length - textScore.IndexOf( "/" ) - 1 );

		int count = System.Convert.ToInt32( firstScore );
		
		// Replaces any value left by the catch branch with the target now in the label.
		currentLevelMaxCoins = System.Convert.ToInt32( secondScore );

		SetScoreTexture( System.Convert.ToInt32( Level.UI_Data.Text ), count, currentLevelMaxCoins );
	}

	void Update()
	{
		CoinsCountString = CoinsCount.GetComponent<UnityEngine.UI.Text>().text;
		DiamondsCountString = DiamondsCount.GetComponent<UnityEngine.UI.Text>().text;

	}
	public ScoreData GetScoreData()
	{
		return new ScoreData() { Level = Level.UI_Data.Text, CoinsCount = CoinsCountString, DiamondsCount = DiamondsCountString, Score = Score.UI_Data.Text };
	}

	/// <summary>
	/// Sets the bar's x scale to the fraction of the way from the previous target to levelCoins.
	/// The previous target is derived from currentLevelMaxCoins, not from levelCoins, so callers
	/// set that field first. Example: level 2, target 203 and 150 coins give a previous target of
	/// 100, so the scale is 0.9 × 50 / 103 ≈ 0.44 times UIManager's scale.
	/// </summary>
	void SetScoreTexture( int level, int coins, int levelCoins )
	{
		Vector3 scale = ScoreTexture.transform.localScale;
		oldLevelMaxCoins = CalculateOldMaxCoinsCount( level );

		float curScore = coins - oldLevelMaxCoins;
		float maxScore = levelCoins - oldLevelMaxCoins;

		scale.x = 0.9f * curScore / maxScore * UIManager.instance.GetScale();
		ScoreTexture.transform.localScale = scale;
	}

	/// <summary>
	/// Computes the next target before SetLevel bumps the label, because CalculateLevelCoins adds
	/// to the old target still held in currentLevelMaxCoins; the field is updated only afterwards.
	/// Example: level 1 with 105 coins gives a target of 100+100+3=203, level 2, and the text
	/// "105/203".
	/// </summary>
	void LevelUp( int count, int currentLevelCoins )
	{
		int coins = CalculateLevelCoins( System.Convert.ToInt32( Level.UI_Data.Text ) + 1 );

		int level = SetLevel();

		Score.UI_Data.Text = count.ToString() + "/" + coins.ToString();
		currentLevelMaxCoins = coins;

		SetScoreTexture( level, count, coins );

		if(SoundManager.instance)
		{
			SoundManager.SoundType type = SoundManager.SoundType.Sound_Levelup;
			SoundManager.instance.PlayPointSound( type, transform.position );
		}
	}

	/// <summary>
	/// Target = previous target + 100 + 3 × (level − 1), where the loop adds 3 once for each level
	/// above 1. Built up from 0, levels 1 to 4 give 100, 203, 309 and 418.
	/// </summary>
	int CalculateLevelCoins( int level )
	{
		int coins = 0;
		int addValue = 3;
		int levelCount = 0;
		int nBackLevelCount = 100;

		for( int cl = 1 ; cl < level ; cl++ )
		{
			levelCount += addValue;
		}

		coins = currentLevelMaxCoins + nBackLevelCount + levelCount;
		
		return coins;
	}

	/// <summary>
	/// Inverts CalculateLevelCoins by subtracting the same 100 + 3 × (level − 1) from the current
	/// target. For example, 203 at level 2 gives 100, and 100 at level 1 gives 0.
	/// </summary>
	int CalculateOldMaxCoinsCount( int level )
	{
		int coins = 0;
		int addValue = 3;
		int levelCount = 0;
		int nBackLevelCount = 100;
		
		for( int cl = 1 ; cl < level ; cl++ )
		{
			levelCount += addValue;
		}
		
		coins = currentLevelMaxCoins - nBackLevelCount - levelCount;

		return coins;
	}

	/// <summary>
	/// Range(0, 3) yields 0, 1 or 2, so the result is true about one time in three, at most four
	/// times per level. It is never true once the target reaches 310, which with the progression
	/// above leaves levels 1 to 3.
	/// </summary>
	public bool isBasicLevel()
	{
		if( currentLevelMaxCoins >= 310 ) return false;

		int randResult = UnityEngine.Random.Range( 0, 3 );

		if( randResult == 1 && nGiantCount < 4 )
		{
			nGiantCount++;

			return true;
		}

		return false;
	}
}

/// <summary>
/// String snapshot of the four labels, produced by GetScoreData and consumed by SetScoreLoadData;
/// Score keeps the "current/target" form.
/// </summary>
public class ScoreData
{
	public string Level;
	public string CoinsCount;
	public string DiamondsCount;
	public string Score;
}
