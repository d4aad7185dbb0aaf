/*
 * Shows short-lived popup labels for table events. SetViewerText clones a prefab for the given
 * event type, and for the plain coin event it keeps one shared clone whose texture reflects the
 * collision count. Each clone is rescaled for the screen's aspect, floated upward with easing and
 * destroyed after 3.5 s. At that point a random bonus is generated if GameManager's CollisionCount
 * exceeds 1, and the count is then reset. It also shows a level-up panel for the length of its
 * sound.
 */
using UnityEngine;
using System.Collections;

public class InfoViewManager : MonoBehaviour 
{
	public enum ViewText
	{
		Coin = 0,
		BonusCoin = 1,
		CoinsWall = 2,
		CoinsShower = 3,
		GiantCoins = 4,
		Gift = 5,
		BonusXP = 6,
		Prize = 7
	}

	public ViewText viewText;

	public ViewTargetObject viewTargetObject;
	public CoinsSeries coinsSeries;

	private GameObject vieNormalCoin;
	private GameManager gameManager;
	private float speedMove = 60f;
	private CoinManager coinManager;
    public GameObject LevelUpViewPanel;

	private void Start()
	{
		if(!viewTargetObject.Coin)
		{
			Debug.LogError("viewTargetObject is not assigned!");
		}

		gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
		if(gameManager == null)
		{
			Debug.LogError("GameManager not found!");
		}

		coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
		if(coinManager == null)
		{
			Debug.LogError("CoinManager not found!");
		}

        if (LevelUpViewPanel == null)
        {
            Debug.LogError("LevelUpViewPanel is not assigned!");
        }
	}

	public void SetViewerText(ViewText _viewText, int count)
	{
		switch(_viewText)
		{
		case ViewText.Coin:
			// The plain coin popup is reused while it exists, so rapid hits update one label
			// instead of stacking. A count of 0 or 1 keeps the prefab's texture.
			if(!vieNormalCoin)
			{
				vieNormalCoin = (GameObject)Instantiate(viewTargetObject.Coin.gameObject);
				ViewCoinsText(vieNormalCoin.transform);
			}
			 if(count == 2)
			{
                FixTexture(vieNormalCoin, coinsSeries.DubleCoins);
			}
			 else if(count == 3)
			{
                FixTexture(vieNormalCoin, coinsSeries.TripleCoins);
			}
             else if (count > 3)
             {
                 FixTexture(vieNormalCoin, coinsSeries.CoinsParty);
             }

			break;

		case ViewText.BonusCoin:
            
			GameObject bonus = (GameObject)Instantiate(viewTargetObject.BonusCoin.gameObject);
			ViewCoinsText(bonus.transform);
			break;

		case ViewText.CoinsWall:
			GameObject coinsWall = (GameObject)Instantiate(viewTargetObject.CoinsWall.gameObject);
			ViewCoinsText(coinsWall.transform);
			break;

		case ViewText.CoinsShower:
			GameObject shower = (GameObject)Instantiate(viewTargetObject.Shower.gameObject);
			ViewCoinsText(shower.transform);
			break;
			
		case ViewText.GiantCoins:
			GameObject giantCoins = (GameObject)Instantiate(viewTargetObject.GiantCoins.gameObject);
			ViewCoinsText(giantCoins.transform);
			break;
			
		case ViewText.Gift:
			GameObject gift = (GameObject)Instantiate(viewTargetObject.Gift.gameObject);
			ViewCoinsText(gift.transform);
			break;
			
		case ViewText.BonusXP:
			GameObject bonusXP = (GameObject)Instantiate(viewTargetObject.BonusXP.gameObject);
			ViewCoinsText(bonusXP.transform);
			break;
			
		// Prize has no popup.
		case ViewText.Prize:
			break;
		}
	}
	
	private void ViewCoinsText(Transform tr)
	{
        if (tr.gameObject.GetComponent<UIDrawTexture>())
        {
            tr.gameObject.GetComponent<UIDrawTexture>().enabled = true;
        }
       

        Vector3 startVect3 = tr.gameObject.transform.localPosition;
        // For example, if GetRatio returned 16/9 on a 4:3 screen, y would be scaled by about
        // 1.333.
        float aspectMultiply = UIManager.instance.GetRatio() / ((float)Screen.width / (float)Screen.height);
        tr.gameObject.transform.localPosition = new Vector3(startVect3.x, startVect3.y * aspectMultiply, startVect3.z);

        StartCoroutine(MoveText(tr.gameObject, speedMove));
        StartCoroutine(DestroyNormalCoinsText(tr.gameObject));
	}

	/// <summary>
	/// Each call waits a frame, moves the label up, slows it and starts a fresh copy of itself.
	/// From 60 the speed reaches zero after about 2.4 s. The chain ends once the object is
	/// destroyed.
	/// </summary>
	private IEnumerator MoveText(GameObject obj,  float speed)
	{
		yield return null;
		if(obj != null)
		{
			obj.SetActive(InfoViewPanel.g_fShow);
			Vector3 pos = obj.transform.localPosition;
			pos.y += Time.deltaTime * speed;
			if(speed > 0f)
			{
				speed -= Time.deltaTime * 25f;
			}

			obj.transform.localPosition = pos;
			StartCoroutine(MoveText(obj, speed));
		}
	}

    void FixTexture(GameObject obj, Texture2D texture)
    {
        UIDrawTexture page = obj.GetComponent<UIDrawTexture>();
        if (page != null)
        {
            page.UI_Data.Image = texture;
        }

    }

	private IEnumerator DestroyNormalCoinsText(GameObject obj)
	{
		yield return new WaitForSeconds(3.5f);

		// CollisionCount is shared, so the first popup to expire decides the bonus and resets the
		// count for all.
		if(gameManager.CollisionCount > 1)
		{
			coinManager.GenerateRandomBonus();
		}

		gameManager.CollisionCount = 0;
		Destroy(obj);
	}

    public void ViewLevelUp()
    {
        LevelUpViewPanel.SetActive(true);
        float timeDelay = 0f;
        if (SoundManager.instance)
        {
            timeDelay = SoundManager.instance.GetLevelUpSoundLenght();
        }
        // With no SoundManager the delay is 0, so the panel closes almost immediately.
        Invoke("CloseLevelUp", timeDelay);
    }

    void CloseLevelUp()
    {
        LevelUpViewPanel.SetActive(false);
    }

}
