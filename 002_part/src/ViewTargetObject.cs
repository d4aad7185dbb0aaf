/*
 * Inspector-assigned popup prefabs for InfoViewManager, and the coin textures it applies for
 * double, triple and larger coin streaks.
 */
using UnityEngine;

[System.Serializable]
public class ViewTargetObject 
{
	public Transform Coin;
	public Transform BonusCoin;
	public Transform CoinsWall;
	public Transform GiantCoins;
	public Transform Gift;
	public Transform BonusXP;
	public Transform Prize;
	public Transform Shower;
}



[System.Serializable]
public class CoinsSeries 
{
    public Texture2D DubleCoins;
    public Texture2D TripleCoins;
    public Texture2D CoinsParty;

}
