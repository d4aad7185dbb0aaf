/*
 * Maps SoundType values to assigned AudioClips and plays them in three ways. AudioPlay adds a
 * temporary AudioSource that is removed after the clip's length, PlayBgSound adds a looping source
 * at Start, and PlayPointSound plays a one-shot clip at a world position. Each play path runs only
 * while gameManager.Mute is true, and gameManager is looked up in Awake, so these calls need a
 * GameManager in the scene. GetSoundTypeOfCoin picks the sound for a coin from its type.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	GameManager gameManager;

	public enum SoundType
	{
		Sound_bg,				//bg sound
		Sound_None,
		Sound_BonusXPCollected,
		Sound_CoinOnTable,
		Sound_CoinCollected,
		Sound_GiantActivated,
		Sound_Levelup,
		Sound_PrizeGenerated,
		Sound_Regeneration,
		Sound_PrizeCollected,
		Sound_Shake,
		Sound_OpenWall,
		Sound_CloseWall
	}



	[HideInInspector]
	AudioSource source;
	
	public AudioClip bgSound;
	public AudioClip BonusCollected;
	public AudioClip CoinTable;
	public AudioClip CoinCollected;
	public AudioClip GiantActivated;
	public AudioClip LevelUp;
	public AudioClip PrizeGenerated;
	public AudioClip Regeneration;
	public AudioClip PrizeCollected;
	public AudioClip Shake;
	public AudioClip OpenWall;
	public AudioClip CloseWall;

	[HideInInspector]
	public SoundType soundType;

	void Awake()
	{
		instance = this;

		gameManager = FindObjectOfType( typeof( GameManager ) ) as GameManager;
	}
	
	/// <summary>
	/// Each call adds its own AudioSource, so overlapping calls play side by side. Destroy with a
	/// delay removes that component after clip.length seconds.
	/// </summary>
	public void AudioPlay( SoundType type )
	{
		if (gameManager.Mute)
		{
			AudioClip clip = GetClip(type);

			source = gameObject.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();

			Destroy(source, clip.length);
		}
	}

	/// <summary>
	/// Sound_None and any unlisted value give null, and so does a clip left unassigned.
	/// </summary>
	AudioClip GetClip( SoundType type )
	{
		AudioClip clip = null;

		switch( type )
		{
		case SoundType.Sound_bg:
			clip = bgSound;
			break;
		case SoundType.Sound_None:
			clip = null;
			break;
		case SoundType.Sound_BonusXPCollected:	
			clip = BonusCollected;
			break;
		case SoundType.Sound_CoinOnTable:
			clip = CoinTable;
			break;
		case SoundType.Sound_CoinCollected:	
			clip = CoinCollected;
			break;
		case SoundType.Sound_GiantActivated:
			clip = GiantActivated;
			break;
		case SoundType.Sound_Levelup:
			clip = LevelUp;
			break;
		case SoundType.Sound_PrizeGenerated:
			clip = PrizeGenerated;
			break;
		case SoundType.Sound_Regeneration:	
			clip = Regeneration;
			break;
		case SoundType.Sound_PrizeCollected:
			clip = PrizeCollected;
			break;
		case SoundType.Sound_Shake:
			clip = Shake;
			break;
		case SoundType.Sound_OpenWall:
			clip = OpenWall;
			break;
		case SoundType.Sound_CloseWall:
			clip = CloseWall;
			break;
		}

		return clip;
	}

	void Start()
	{
		// set background music here
		PlayBgSound(SoundType.Sound_bg, transform.position);
	}

	/// <summary>
	/// Plays the clip once, on a new looping source on this object.
	/// </summary>
	public void PlayBgSound( SoundType type, Vector3 pos )
	{
		if (gameManager.Mute)
		{
			AudioClip clip = GetClip(type);
			
			// Nothing here removes this source, so the music keeps looping after the call returns.
			source = gameObject.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			source.loop = true;
		}
	}
	
	/// <summary>
	/// Coin, CoinPrize, GiantCoin, XP15 and CoinWall each have an entry; GiantCoin maps to
	/// Sound_None, which PlayPointSound skips. Any other type falls back to Sound_CoinOnTable.
	/// </summary>
	public SoundType GetSoundTypeOfCoin( CoinBase _coinBase )
	{
		if( _coinBase.cointType == CoinBase.CoinType.Coin )
		{
			return SoundType.Sound_CoinCollected;
		}
		else if( _coinBase.cointType == CoinBase.CoinType.CoinPrize )
		{
			return SoundType.Sound_PrizeCollected;
		}
		else if( _coinBase.cointType == CoinBase.CoinType.GiantCoin )
		{
			return SoundType.Sound_None;
		}
		else if( _coinBase.cointType == CoinBase.CoinType.XP15 )
		{
			return SoundType.Sound_BonusXPCollected;
		}
		else if( _coinBase.cointType == CoinBase.CoinType.CoinWall )
		{
			return SoundType.Sound_OpenWall;
		}
		return SoundType.Sound_CoinOnTable;
	}

	/// <summary>
	/// Skips silently when the clip is null; PlayClipAtPoint creates its own temporary source at
	/// pos.
	/// </summary>
	public void PlayPointSound( SoundType type, Vector3 pos )
	{
		if (gameManager.Mute)
		{
			AudioClip clip = GetClip(type);
			
			if( clip != null )
			{
				AudioSource.PlayClipAtPoint( clip, pos );
			}
		}
	}

	/// <summary>
	/// Returns the clip length in seconds, or 0 when none is assigned; GetLevelUpSoundLenght does
	/// the same for LevelUp.
	/// </summary>
	public float GetPrizeSoundLenght()
	{
		float fLength = 0;
	
		if( PrizeCollected != null )
		{
			fLength = PrizeCollected.length;
		}	
	
		return fLength;
	}

	public float GetLevelUpSoundLenght()
	{
		float fLength = 0;
	
		if( LevelUp != null )
		{
			fLength = LevelUp.length;
		}	
	
		return fLength;
	}
	
}
