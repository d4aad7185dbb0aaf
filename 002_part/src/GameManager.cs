/*
 * Runs the table scene. On start it finds the other managers, records the wall's and plate's
 * resting positions, and either restores saved coins or lays out a default grid. Each frame it
 * moves the pusher plate back and forth, lowers the wall when its time runs out, ticks a
 * coin-regeneration countdown, plays the bet shake and checks the bell. Other components reach it
 * through the static instance to raise the wall, start the shake, register or drop coins in
 * CoinsList and show popup text. CoinsList is the shared list of live coins that bonus counts,
 * bonus swaps and the shake's push all act on. Progress is saved on pause and on disable, and on
 * resume the time spent away is turned into regenerated coins up to the cap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using JsonFx;

[Serializable]
public class Wall
{
    [HideInInspector]
    public bool isUp;
    /// <summary>
    /// Overwritten in InitWall with the wall's scene height, so the lowered position is wherever
    /// RootWall starts.
    /// </summary>
    public float StartYPosition;
    public GameObject RootWall;
    public float DeltaMove = 3.5f;
    public float MoveTime = 1f;
    /// <summary>
    /// Seconds added to the raise time by each WallAction call, so repeated calls stack.
    /// </summary>
    public float WallTimeView = 5f;
}

[Serializable]
public class Settings
{
    public float WaitTouchTime = 0.5f;
    public float SpeedPlateMove = 2f;
    /// <summary>
    /// Only x is read, in CreateCoin, as the grid spacing along both x and z.
    /// </summary>
    public Vector3 CoinSize = new Vector3(1f, 0.2f, 1f);
}

/// <summary>
/// The bet's shake, one row of x, y, z a frame: vibroOffset for a normal shake, vibroOffsetGiant for
/// the giant one.
/// </summary>
public class VibroSettings
{
    public float[][] vibroOffset =
    {
        new float[] { 1.5f, 0.5f, 1.0f },
        new float[] { -1.45f, -0.48f, -0.97f },
        new float[] { 1.4f, 0.47f, 0.93f },
        new float[] { -1.35f, -0.45f, -0.9f },
        new float[] { 1.3f, 0.43f, 0.87f },
        new float[] { -1.25f, -0.42f, -0.83f },
        new float[] { 1.2f, 0.4f, 0.8f },
        new float[] { -1.15f, -0.38f, -0.77f },
        new float[] { 1.1f, 0.37f, 0.73f },
        new float[] { -1.05f, -0.35f, -0.7f },
        new float[] { 1.0f, 0.33f, 0.67f },
        new float[] { -0.95f, -0.32f, -0.63f },
        new float[] { 0.9f, 0.3f, 0.6f },
        new float[] { -0.85f, -0.28f, -0.57f },
        new float[] { 0.8f, 0.27f, 0.53f },
        new float[] { -0.75f, -0.25f, -0.5f },
        new float[] { 0.7f, 0.23f, 0.47f },
        new float[] { -0.65f, -0.22f, -0.43f },
        new float[] { 0.6f, 0.2f, 0.4f },
        new float[] { -0.55f, -0.18f, -0.37f }
    };

    public float[][] vibroOffsetGiant =
    {
        new float[] { 3.0f, 1.5f, 2.0f },
        new float[] { -2.8f, -1.4f, -1.87f },
        new float[] { 2.6f, 1.3f, 1.73f },
        new float[] { -2.4f, -1.2f, -1.6f },
        new float[] { 2.2f, 1.1f, 1.47f },
        new float[] { -2.0f, -1.0f, -1.33f },
        new float[] { 1.8f, 0.9f, 1.2f },
        new float[] { -1.6f, -0.8f, -1.07f },
        new float[] { 1.4f, 0.7f, 0.93f },
        new float[] { -1.2f, -0.6f, -0.8f }
    };
}

[Serializable]
public class TargetObjects
{
    public Transform FirstLineCoinPosition;
    public Transform SecondLineCoinPosition;
	public Transform FirstPrizePosition;
	public Transform FirstBonusPosition;
    public Transform Plate;
	public List<GameObject> TapViewer = new List<GameObject>();
}

[Serializable]
public class Randomizer
{
	public float BorderCreatePrize = 0.3f;
}

public class GameManager : MonoBehaviour 
{
    /// <summary>
    /// Length in seconds of one countdown cycle in Timer.
    /// </summary>
    private const float gen_max_time = 30f;
    /// <summary>
    /// Used in OnApplicationPause as the divisor that turns seconds spent away into whole coins.
    /// </summary>
    private const float gen_max_time_offline = 300f;//timer saat offline->stlah 5 menit gen 1mines
    private const int gen_max_coins = 50;       //MAX stock COINS

	public enum GameMode
	{
        Welcome = 0,
        Playing = 1,
        ViewMenu = 2
	}

	private enum MoveDirection
	{
		Forward = 0,
		Back = 1
	}
    
	/// <summary>
	/// Assigned in Awake, so it is only usable once this object has awoken.
	/// </summary>
	public static GameManager instance;
		
	[HideInInspector]
	public GameMode gameMode;

    public Settings settings;
    public TargetObjects targetObjects;
	public Wall wall;
    public bool Mute = true;

    /// <summary>
    /// Total seconds the current raise lasts, measured from startTimeWallView; reset to 0 when the
    /// wall drops.
    /// </summary>
    private float timeWallView;
    private bool wallView;
    private bool wallBackMove;
    private float startTimeWallView;
	private GameObject TargetObject;

	private Vector3 startPlatePosition;
	private MoveDirection moveDirection;
	private bool pausePlate;

    private CoinManager coinManager;
	private ScoreManager scoreManager;
	private TapManager tapManager;
	private TapZoneViewer tapZoneViewer;
	private float startWaitTime;
	private ReadWriteDataManager readWriteDataManager;
	private InfoViewManager infoViewManager;
	public List<CoinBase> CoinsList = new List<CoinBase>();

	public int CollisionCount;
    /// <summary>
    /// A value of +1 moves the plate toward smaller z, because PlateMove multiplies it by
    /// Vector3.back; -1 moves it back toward the start.
    /// </summary>
    private float offset = 1f; // move offset ( up or down )

    // Vibrate the last coin effect
    private bool vibroIsEnable;
	private int vibroCount;
	public Transform Bet;
	private Vector3 startBetPosition;
	private Quaternion startRotation;
	private VibroSettings vibroSettings;
	[HideInInspector]
	public int VibroCollisionCount;

    // Price the Bell affect
    public Bell BellObject;

    // Shop Node
    public GameObject ShopAlert;

    // Timer node
    private float time = gen_max_time;
    public UILabel TimerLabel;
    private float deltaCounter = 0;
    private float currentTime = 0;
    public Randomizer randomizer;
    private GameObject txtWaktu;
    /// <summary>
    /// Makes resume credit apply only after a pause that was actually recorded, and only once per
    /// pause.
    /// </summary>
    private bool once_pause=false;
    private float paused_time=0f;

	private void Awake()
	{
        TargetObject = GameObject.Find("TargetObjects");
        
		instance = this;
        // Global for every rigidbody in the scene and about three times Unity's default, so coins
        // settle quickly.
        Physics.gravity = new Vector3(0f, -30f, 0);
        currentTime = Time.time;

        gameMode = GameMode.Playing;
	}

	private void Start()
	{
        TargetObject.SetActive(true);
        
        txtWaktu = GameObject.FindGameObjectWithTag("txtWaktu");
        txtWaktu.SetActive(false);
		// Runs before anything else can move the wall, so StartYPosition holds its resting height.
		InitWall();

        readWriteDataManager = FindObjectOfType(typeof(ReadWriteDataManager)) as ReadWriteDataManager;
		if(readWriteDataManager == null)
		{
			Debug.LogError("ReadWriteDataManager not found!");
		}

		infoViewManager = FindObjectOfType(typeof(InfoViewManager)) as InfoViewManager;
		if(infoViewManager == null)
		{
			Debug.LogError("InfoViewManager not found!");
		}

		tapZoneViewer = FindObjectOfType(typeof(TapZoneViewer)) as TapZoneViewer;
		if(tapZoneViewer == null)
		{
			Debug.LogError("TapZoneViewer not found!");
		}

		tapManager = FindObjectOfType(typeof(TapManager)) as TapManager;
		if(tapManager == null)
		{
			Debug.LogError("TapManager not found!");
		}

		scoreManager = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
		if(scoreManager == null)
		{
			Debug.LogError("ScoreManager not found!");
		}

		// Set before the load, so that the wait time restored by SetPauseTime stands.
		startWaitTime = Time.time;

        coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
        if (coinManager)
        {
			// A failed load falls back to a fresh default layout. A successful load is expected to
			// recreate the coins itself.
			if(readWriteDataManager.LoadFromUserData() == false)
			{
				CreateDefaultCoins();
			}
        }
        else
		{
			Debug.LogError("CoinManager not found!");
		}

        if(targetObjects.Plate)
        {
           startPlatePosition = targetObjects.Plate.position;     
        }
        else
		{
			Debug.LogError("Plate is not assigned!");
		}

        if(BellObject == null)
        {
            Debug.LogError("BellObject is not assigned!");
        }
	}

	private void Update()
	{
        // The "Next in" countdown text is shown only while the coin stock is below the cap.
        if (scoreManager.GetCoinsCount() < gen_max_coins)
        {
            txtWaktu.SetActive(true);
        }
        else
        {
            txtWaktu.SetActive(false);
        }

        if(tapZoneViewer != null && tapZoneViewer.IsTouch == true)
        {
            // For example, with WaitTouchTime 0.5, a touch half a second or more after the last
            // SetZeroWait or SetPauseTime calls SetTapZoneState(true).
            float currentWaitTime = Time.time - startWaitTime;
			if(currentWaitTime >= settings.WaitTouchTime)
			{
				SetTapZoneState(true);
			}
		}

        // $$$ Actions after Touch $$$ //
        if(wallView)
        {
            // For example, two WallAction calls give timeWallView 10, so the wall drops 10 s after
            // it first went up.
            float currentWallView = Time.time - startTimeWallView ;
            if(currentWallView >= timeWallView)
            {
                timeWallView = 0;
                wallView = false;
                SetWallPosition(false);
            }
        }

        // Plate Touch Zone
        PlateMove();
        
        // While the alert is open, a press that ClickIsContains reports as inside its panel closes
        // it.
        if (ShopAlert.activeSelf &&  Input.GetMouseButton(0))
        {
            if(ShopAlert)
            {
            UIPanel shopPanel = ShopAlert.GetComponent<UIPanel>();
            if(shopPanel != null && shopPanel.ClickIsContains(Input.mousePosition))
            {
                ShopAlert.SetActive(false);
            }
            }
        }  

        Timer();

        ///  Price : The Vibro of the last coin  ///
		if(vibroIsEnable == true)
		{
			Vibrating(VibroCollisionCount);
		}
        ///  The Vibro of the last coin  ///

        // Price the Bell affect 
        if(BellObject != null)
        {
            BellObject.CheckBell();
        }
	}

    /// <summary>
    /// Only the first call in a raise lifts the wall and starts the clock. Later calls just extend
    /// the time.
    /// </summary>
    public void WallAction()
    {
        timeWallView += wall.WallTimeView;
        if(wallView == false)
        {
            wallView = true;
            SetWallPosition(true);
            startTimeWallView = Time.time;
        }
    }

    private void DefaultWallMove()
    {
        wallBackMove = false;
    }

    /// <summary>
    /// The isUp guard prevents a second iTween move from stacking on one already under way in the
    /// same direction.
    /// </summary>
    private void SetWallPosition(bool up)
    {
        if(up)
        {
            if(wall.isUp == false)
            {
                wall.isUp = true;
                Vector3 upPosition = new Vector3(wall.RootWall.transform.position.x, wall.RootWall.transform.position.y + wall.DeltaMove, wall.RootWall.transform.position.z);
                iTween.MoveTo(wall.RootWall, upPosition, wall.MoveTime);
            }
        }
        else if(wall.isUp)
        {
            wallBackMove = true;
            wall.isUp = false;
            Vector3 downPosition = new Vector3(wall.RootWall.transform.position.x, wall.StartYPosition, wall.RootWall.transform.position.z);
            iTween.MoveTo(wall.RootWall, downPosition, wall.MoveTime);
            // Keeps wallBackMove true for the descent plus 0.2 s, which is 1.2 s with the default
            // MoveTime.
            Invoke("DefaultWallMove", wall.MoveTime + 0.2f);
        }
    }

    private void InitWall()
    {
        if(wall.RootWall)
        {
            wall.StartYPosition = wall.RootWall.transform.position.y;
        }
        else
        {
            Debug.LogError("The Wall is not assigned!");
        }
    }

	/// <summary>
	/// The plate sweeps 10 units toward smaller z from its start and returns. At SpeedPlateMove 2,
	/// each leg takes about 5 s. It is frozen while pausePlate is set by the shake.
	/// </summary>
	private void PlateMove()
	{
		if(pausePlate == false)
		{
            if(targetObjects.Plate)
            {
                if(moveDirection == MoveDirection.Forward)
				{
					if(offset != 1f)
					{
						offset = 1f;
					}

					if(targetObjects.Plate.position.z <= startPlatePosition.z - 10)
					{
						moveDirection = MoveDirection.Back;
					}
				}
				else
				{
					if(offset != -1f)
					{
						offset = -1f;
					}

					if(targetObjects.Plate.position.z >= startPlatePosition.z)
					{
						moveDirection = MoveDirection.Forward;
						// Each time the plate reaches its start again, the tap bar is re-enabled
						// through a coroutine.
						StartCoroutine(tapManager.EnableBar());
					}
				}

                targetObjects.Plate.position = targetObjects.Plate.position + Vector3.back * offset * Time.deltaTime * settings.SpeedPlateMove;		
            }
		}
	}


    /// <summary>
    /// Row i goes back along z and column j goes along x. For example, with CoinSize.x 1, i=3 and
    /// j=2 place the coin 2 right of and 3 behind the anchor. Every coin gets the same fixed
    /// rotation.
    /// </summary>
    private void CreateCoin(Transform targetTransform, int i, int j)
	{
        Vector3 coinPosition = new Vector3(targetTransform.position.x + (settings.CoinSize.x * j), targetTransform.position.y, targetTransform.position.z - settings.CoinSize.x * i );
        CoinBase currentcoin = coinManager.CreateCoin((int)CoinBase.CoinType.CoinWalk, 0, 0, coinPosition,new Quaternion(0.7f,0.0f,0.0f,-0.7f));
		
        if(currentcoin != null)
        {
            currentcoin.soundIsPlay = true;
            AddCon(currentcoin);
        }
	}
	// General Check!
	private void CreateDefaultCoins()
	{
		// The first anchor gets one row of 4 coins and the second gets 9 rows of 6, for 58 walking
		// coins before the prize.
		for (int	i = 0; i < 1; i++)
		{
			for (int j = 0; j < 4; j++)
			{
                CreateCoin(targetObjects.FirstLineCoinPosition, i, j);
			}
		}

		for (int i = 0; i < 9; i++)
		{
			for (int j = 0; j < 6; j++)
			{

                CreateCoin(targetObjects.SecondLineCoinPosition, i, j);    
			}
		}

		// The integer overload excludes the upper bound, so the value is 1 to 9.
		int randomValue = UnityEngine.Random.Range(1, 10);

		CoinBase prizeCoin = coinManager.CreateCoin((int)CoinBase.CoinType.CoinPrize, randomValue, 3, targetObjects.FirstPrizePosition.position, targetObjects.FirstPrizePosition.rotation);
		if(prizeCoin != null)
		{
			prizeCoin.soundIsPlay = true;
			AddCon(prizeCoin);
		}

        // Passing null presumably tells ScoreManager to start from defaults, since no save was
        // loaded.
        scoreManager.SetScoreLoadData(null);
	}

	public int GetCoins()
	{
		return CoinsList.Count;
	}

    /// <summary>
    /// Counts every coin that is neither a walking coin nor a prize, so it returns 0 on an empty
    /// list.
    /// </summary>
    public int GetBonusCount()
    {
        int totalBonus = 0;
        if (CoinsList.Count > 0 )
        {
            foreach (CoinBase coin in CoinsList)
            {
                if (coin.cointType != CoinBase.CoinType.CoinWalk &&
                    coin.cointType != CoinBase.CoinType.CoinPrize)
                {
                    totalBonus++;
                }
            }

        }

        return totalBonus;
    }

	public  void ReplaceRandonCoinWithBonus(int data)
	{


		int count = CoinsList.Count;
		if(count == 0)
		{
			return;
		}

		// The pick spans the whole list. If the picked coin is not a walking coin,
		// ReplaceCoinWithBonus does nothing and no retry happens.
		int value = UnityEngine.Random.Range(0, count);
		CoinBase coin = CoinsList[value];
		ReplaceCoinWithBonus(coin, data);
	}

	private void ReplaceCoinWithBonus(CoinBase coin, int type)
	{
		Vector3 pos = coin.transform.position;
		Quaternion rotation = coin.transform.rotation;

		if(coin.cointType ==CoinBase.CoinType.CoinWalk)
		{
			// The coin is removed from the list before its object is destroyed, so CoinsList never
			// holds a destroyed coin from this path.
			CoinsList.Remove(coin);
			Destroy(coin.transform.gameObject);
			coinManager.CreateBonusItem(pos, rotation, type);
		}
	}

	public void AddCon(CoinBase coin)
	{
		CoinsList.Add(coin);
	}

	public void RemoveCoin(CoinBase coin)
	{
		CoinsList.Remove(coin);
	}

	public void SetTapZoneState(bool enabled)
	{
		// SetTouch is forwarded only when the requested state equals the viewer's current IsTouch.
		if(enabled == tapZoneViewer.IsTouch)
		{
			tapZoneViewer.SetTouch(enabled);
		}
	}

	public void SetZeroWait()
	{
		startWaitTime = Time.time;
	}

	public  float GetPauseTime()
	{
		return Time.time - startWaitTime;
	}

	/// <summary>
	/// This is the inverse of GetPauseTime. For example, SetPauseTime(2) at Time.time 10 sets
	/// startWaitTime to 8, so GetPauseTime then returns 2.
	/// </summary>
	public void SetPauseTime(float data)
	{
		startWaitTime = Time.time - data;
	}

	public void SetViewText(InfoViewManager.ViewText _viewText)
	{
		if(InfoViewPanel.g_fShow == true)
		{
			infoViewManager.SetViewerText(_viewText, CollisionCount);
		}
	}

    /// <summary>
    /// Calls made while a shake is running are ignored. The first call records the bet's pose and
    /// freezes the plate until Vibrating restores both.
    /// </summary>
    public void VibrateMainBet()
    {
		
		if(vibroIsEnable == false)
		{
			if(vibroSettings == null)
			{
				vibroSettings = new VibroSettings();
			}
			startBetPosition = Bet.position;
			startRotation = Bet.rotation;
			pausePlate = true;
			vibroIsEnable = true;
		}
    }

	/// <summary>
	/// Each frame adds the next table row to the bet's current position, so the offsets accumulate.
	/// For example, the first normal row moves it by 0.1, 0.033 and 0.067. After count frames the
	/// pose is restored.
	/// </summary>
	private void Vibrating(int count)
	{		
		if(vibroCount < count)
		{
			Vector3 target = Bet.position;

			if(count == 10)
			{			
				target.x += vibroSettings.vibroOffsetGiant[vibroCount][0] / 12;
				target.y += vibroSettings.vibroOffsetGiant[vibroCount][1] / 8;
				target.z += vibroSettings.vibroOffsetGiant[vibroCount][2] / 12;
			}
			else
			{
				target.x += vibroSettings.vibroOffset[vibroCount][0] / 15;
				target.y += vibroSettings.vibroOffset[vibroCount][1] / 15;
				target.z += vibroSettings.vibroOffset[vibroCount][2] / 15;
			}

			Bet.position = target;
			// Only the first six frames also tilt the bet, and the restore resets that tilt.
			if(vibroCount <= 5)
			{
				Bet.RotateAround(new Vector3(0, 0, -15), Vector3.left, 0.4f);
				Bet.Rotate(-1f, 0f, 0f);
			}

			vibroCount += 1;
		}
		else
		{
			vibroCount = 0;
			vibroIsEnable = false;
			Bet.position = startBetPosition;
			Bet.rotation = startRotation;
			pausePlate = false;
		}

		// This runs on every call, including the restoring one, and pushes each listed coin
		// backward.
		foreach (CoinBase  coin in CoinsList)
		{
			if(count == 20)
			{
				coin.transform.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * 8, ForceMode.Acceleration);
			}
			else
			{
				coin.transform.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * 3, ForceMode.Acceleration);
			}
		}
	}

    public void ShopAlertView()
    {
        if(ShopAlert)
        {
            ShopAlert.SetActive(true);
        }
    }

    #region GEN_TIMER
    /// <summary>
    /// This steps once per second or more. From 30 it counts 29 down to 0; at 0 it grants a coin if
    /// below the cap, then the next step goes to -1 and resets to 30, so one cycle lasts about 31
    /// s.
    /// </summary>
    private void Timer()
    {
        if (Time.time - currentTime > 1)
        {
            currentTime = Time.time;
            time -= 1;

            if(time == 0)
            {
                if (scoreManager.GetCoinsCount() < gen_max_coins)
                {
                    scoreManager.SetCoinsCount();
                    if (SoundManager.instance)
                    {
                        SoundManager.SoundType sType = SoundManager.SoundType.Sound_Regeneration;
                        SoundManager.instance.PlayPointSound(sType, transform.position);
                    }
                }
            }
            if (time < 0)
            {
                time = gen_max_time;
            }
            TimerLabel.UI_Data.Text = time.ToString();

            txtWaktu.GetComponent<UnityEngine.UI.Text>().text = "Next in : " + time.ToString();
        }
    }
    #endregion

    private void OnApplicationPause(bool isPause)
    {
        if(isPause)
        {
            if (readWriteDataManager != null)
            {
                // Progress is saved as the app goes to the background. Time.realtimeSinceStartup
                // is recorded because Time.time stands still while paused.
                readWriteDataManager.SaveToUserData();
            }
            once_pause = true;
            paused_time = Time.realtimeSinceStartup;
            Debug.Log("Enter to background");
        }
        else
        {
            Debug.Log("Enter to forground");
            if(once_pause){
                once_pause = false;
                float delta_time = Time.realtimeSinceStartup - paused_time;
                int coin =ScoreManager.instance.GetCoinsCount();
                Debug.Log("== resume : Avaiable="+coin+"   MaxGen="+gen_max_coins);
                //cek koin tersedia apakah sudah full atau belum
                if (coin < gen_max_coins)
                {
                    // For example, 950 s away gives 3 coins. At 48 coins that would reach 51, so
                    // it is cut to 2.
                    int cnt = (int)(delta_time / gen_max_time_offline);
                    if ((coin + cnt)>gen_max_coins)
                    {
                        cnt = gen_max_coins - coin;
                    }
                    Debug.Log("== Cnt =" + cnt);
                    ScoreManager.instance.SetPartyCoinsCount(cnt);
                }
            }
        }

    }

    /// <summary>
    /// Progress is also saved when the component is disabled, which covers leaving the scene.
    /// </summary>
    private void OnDisable()
    {
        if (readWriteDataManager != null)
        {
            readWriteDataManager.SaveToUserData();
        }
    }
}
