/*
 * Wires every manager, UI element, ad script and scenery object of the game into a fresh engine
 * state. It keeps the three objects that the example's button commands need in static fields.
 * Objects and textures are made before the fields that refer to them are assigned, and Engine.Load
 * runs only after every reference is in place. The private helpers make the recurring pieces:
 * named objects, blank textures, silent clips, tagged text, and UI elements positioned from
 * design-screen pixels.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Builds the game's scene as the engine would load it: each script on its object, with the
/// references that the inspector holds. Art is blank placeholders and sounds are silent clips.
/// UI elements are placed in GUI pixels of the 720 x 1280 design screen (x, -y), depth as -z.
/// </summary>
public static class Scene
{
	public static Ads_Controller Ads;
	public static SpinWeelManager Wheel;
	public static GameObject WheelPanel;

	/// <summary>
	/// Unloads the scene there was, builds the game's and loads it.
	/// </summary>
	public static void Load()
	{
		// Must come before any Make, because every GameObject constructor registers itself in
		// Engine.objects.
		Engine.Reset();

		GameObject uiCamera = Make("UICamera", new Vector3(0f, 0f, -100f));
		// An orthographic size is half the view height in world units, so 640 against the
		// 1280-pixel design height gives one world unit per GUI pixel.
		uiCamera.AddComponent<Camera>().orthographicSize = 640f;
		uiCamera.AddComponent<UIManager>().TargetResolution = new Vector2(720f, 1280f);
		uiCamera.AddComponent<UICamera>();

		GameObject mainCamera = Make("MainCamera", new Vector3(0f, 0f, -30f));
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>().orthographicSize = 10f;
		mainCamera.AddComponent<Ratio>();

		Make("TargetObjects", Vector3.zero);
		// TargetObjects is a plain object handed to GameManager, not a component. The empty
		// "TargetObjects" object above only stands in the hierarchy.
		TargetObjects targets = new TargetObjects();
		targets.FirstLineCoinPosition = Make("FirstLineCoinPosition", new Vector3(-1.5f, 0f, 2f)).transform;
		targets.SecondLineCoinPosition = Make("SecondLineCoinPosition", new Vector3(-2.5f, 0f, 1f)).transform;
		targets.FirstPrizePosition = Make("FirstPrizePosition", new Vector3(0f, 0.5f, 3f)).transform;
		targets.FirstBonusPosition = Make("FirstBonusPosition", new Vector3(0f, 0.5f, 2f)).transform;
		targets.Plate = Make("Plate", new Vector3(0f, 0f, 5f)).transform;

		// Coins start at "50", so the tests' NativeX reward of 25 shows as 75.
		GameObject coins = Text("txtCoin", "50");
		GameObject diamonds = Text("txtDiamond", "0");
		// The countdown text starts empty, and Program.Show checks that it exists before reading
		// it.
		Text("txtWaktu", string.Empty);

		InfoViewManager info = Make("InfoViewManager", Vector3.zero).AddComponent<InfoViewManager>();
		info.viewTargetObject = new ViewTargetObject();
		info.viewTargetObject.Coin = InfoText("InfoCoin");
		info.viewTargetObject.BonusCoin = InfoText("InfoBonusCoin");
		info.viewTargetObject.CoinsWall = InfoText("InfoCoinsWall");
		info.viewTargetObject.Shower = InfoText("InfoShower");
		info.viewTargetObject.GiantCoins = InfoText("InfoGiantCoins");
		info.viewTargetObject.Gift = InfoText("InfoGift");
		info.viewTargetObject.BonusXP = InfoText("InfoBonusXP");
		info.viewTargetObject.Prize = InfoText("InfoPrize");
		info.coinsSeries = new CoinsSeries { DubleCoins = Blank("DoubleCoins", 300, 80), TripleCoins = Blank("TripleCoins", 300, 80), CoinsParty = Blank("CoinsParty", 300, 80) };
		// The level-up panel is built active and then hidden, so it stays invisible until the game
		// turns it on.
		info.LevelUpViewPanel = Ui<UIDrawTexture>("LevelUpPanel", 160f, 540f, 10f, Blank("LevelUp", 400, 200)).gameObject;
		info.LevelUpViewPanel.SetActive(false);

		ScoreManager score = Make("ScoreManager", Vector3.zero).AddComponent<ScoreManager>();
		score.Score = Label("Score", 20f, 20f, "0/100");
		score.Level = Label("Level", 600f, 20f, "1");
		score.ScoreTexture = Ui<UIDrawTexture>("ScoreBar", 200f, 60f, 1f, Blank("ScoreBar", 200, 20));
		score.CoinsCount = coins;
		score.DiamondsCount = diamonds;

		CoinManager coinManager = Make("CoinManager", Vector3.zero).AddComponent<CoinManager>();
		// One prefab is made per CoinType value, each with a CoinBase set to that type and a
		// Rigidbody. It is registered through Engine.Prefab and listed in CoinManager in enum
		// order.
		foreach (CoinBase.CoinType type in System.Enum.GetValues(typeof(CoinBase.CoinType)))
		{
			GameObject prefab = Make(type.ToString(), Vector3.zero);
			prefab.AddComponent<CoinBase>().cointType = type;
			prefab.AddComponent<Rigidbody>();
			Engine.Prefab(prefab);
			coinManager.CoinPrefabs.Add(prefab.GetComponent<CoinBase>());
		}
		Make("ReadWriteDataManager", Vector3.zero).AddComponent<ReadWriteDataManager>();

		GameObject tapZone = Make("TapZone", new Vector3(0f, 6f, 2f));
		// A box 11.25 x 4 x 1 centred at (0, 6, 2) spans x from -5.625 to 5.625 and y from 4 to 8,
		// which is the region a tap ray has to cross.
		tapZone.AddComponent<BoxCollider>().size = new Vector3(11.25f, 4f, 1f);
		tapZone.AddComponent<MeshRenderer>();
		tapZone.AddComponent<TapZoneViewer>();

		GameObject exitPanel = Ui<UIDrawTexture>("ExitDialog", 110f, 490f, 10f, Blank("ExitDialog", 500, 300)).gameObject;
		exitPanel.SetActive(false);
		GUIScriptOnly gui = Make("GUIScriptOnly", Vector3.zero).AddComponent<GUIScriptOnly>();
		gui.ExitPanel = exitPanel;
		gui.PilihOfferwall = Make("OfferwallChooser", Vector3.zero);
		gui.PilihOfferwall.AddComponent<UIPanel>();

		TapManager tap = Make("TapManager", Vector3.zero).AddComponent<TapManager>();
		tap.guiScript = gui;
		tap.TargetFirstScreenTransform = Make("CoinDropPoint", new Vector3(0f, 3f, 4f)).transform;
		tap.TouchObjectTransform = tapZone.transform;
		tap.EnableBarImage = Blank("BarOn", 40, 40);
		tap.DisableBarImage = Blank("BarOff", 40, 40);
		// Five bar slots sit 44 pixels apart on row 1040, at x 250, 294, 338, 382 and 426. All
		// start with the enabled image.
		for (int i = 0; i < 5; i++)
		{
			tap.TapCoinsBar.Add(Ui<UIDrawTexture>("TapBar" + i, 250f + i * 44f, 1040f, 1f, tap.EnableBarImage));
		}

		GameObject shop = Ui<UIDrawTexture>("ShopAlert", 110f, 440f, 10f, Blank("ShopAlert", 500, 400)).gameObject;
		// The shop alert is centred vertically by its UIPanel and is hidden until GameManager
		// shows it.
		shop.AddComponent<UIPanel>().consideYReposition = UIPanel.ConsideYReposition.VCenter;
		shop.SetActive(false);

		GameManager game = Make("GameManager", Vector3.zero).AddComponent<GameManager>();
		game.settings = new Settings();
		game.targetObjects = targets;
		// The wall's root object is placed at (0, -3, -9). Wall is a plain holder like
		// TargetObjects.
		game.wall = new Wall { RootWall = Make("Wall", new Vector3(0f, -3f, -9f)) };
		game.randomizer = new Randomizer();
		game.Bet = Make("Bet", Vector3.zero).transform;
		game.BellObject = Make("Bell", Vector3.zero).AddComponent<Bell>();
		game.ShopAlert = shop;
		game.TimerLabel = Label("Timer", 20f, 100f, "30");

		SoundManager sound = Make("SoundManager", Vector3.zero).AddComponent<SoundManager>();
		// Clip lengths are in seconds, so the 60-second music becomes 60 x 44100 = 2,646,000
		// silent samples.
		sound.bgSound = Clip("Music", 60f);
		sound.BonusCollected = Clip("BonusCollected", 1f);
		sound.CoinTable = Clip("CoinOnTable", 0.5f);
		sound.CoinCollected = Clip("CoinCollected", 0.5f);
		sound.GiantActivated = Clip("GiantActivated", 1f);
		sound.LevelUp = Clip("LevelUp", 2f);
		sound.PrizeGenerated = Clip("PrizeGenerated", 1f);
		sound.Regeneration = Clip("Regeneration", 0.5f);
		sound.PrizeCollected = Clip("PrizeCollected", 1.5f);
		sound.Shake = Clip("Shake", 1f);
		sound.OpenWall = Clip("OpenWall", 1f);
		sound.CloseWall = Clip("CloseWall", 1f);

		GameObject freeCoins = Make("FreeCoinsButton", Vector3.zero);
		// The free-coins button carries a UIButton1 with a blank texture and a default style, and
		// the wheel later closes it through ClosePanel.
		freeCoins.AddComponent<UIButton1>().Tex = Blank("FreeCoins", 200, 100);
		freeCoins.GetComponent<UIButton1>().Style = new GUIStyle();

		WheelPanel = Make("SpinWheelPanel", Vector3.zero);
		WheelPanel.AddComponent<UIPanel>();
		// The wheel panel is hidden until the "wheel" button activates it.
		WheelPanel.SetActive(false);
		Wheel = Make("SpinWheel", Vector3.zero).AddComponent<SpinWeelManager>();
		Wheel.SpeenWeel = WheelPanel.GetComponent<UIPanel>();
		// The pin is 40 pixels wide at x 340, so it sits centred over the 400-pixel wheel at x 160
		// (160 + 200 = 340 + 20). The background extends 20 pixels beyond the wheel on every side.
		Wheel.texture_wheel = WheelPart("Wheel", new Rect(160f, 300f, 400f, 400f));
		Wheel.texture_wheel_bg = WheelPart("WheelBackground", new Rect(140f, 280f, 440f, 440f));
		Wheel.texture_pin = WheelPart("WheelPin", new Rect(340f, 260f, 40f, 60f));
		// Start and Stop are made at the same spot, (260, 760), and Stop starts hidden so that
		// only one of them shows at a time.
		Wheel.StartButton = WheelButton("Start", WeelButton.Init.Start);
		Wheel.StopButton = WheelButton("Stop", WeelButton.Init.Stop);
		Wheel.StopButton.gameObject.SetActive(false);
		Wheel.ViewerText = Label("WheelText", 160f, 860f, string.Empty);
		Wheel.ViewerText.gameObject.SetActive(false);
		// Parenting to WheelPanel ties their active state to the panel, so the buttons and text
		// are inactive in the hierarchy while the panel is off. Their positions are unaffected.
		Wheel.StartButton.transform.parent = Wheel.StopButton.transform.parent = Wheel.ViewerText.transform.parent = WheelPanel.transform;
		Wheel.coinsCount = new int[] { 5, 10, 15, 20, 25, 30, 40, 50, 5, 10, 15, 20, 25, 30, 40, 100, 5, 10, 15, 20 };
		Wheel.ClosePanel = new GameObject[] { freeCoins };

		Localisation localisation = Make("Localisation", Vector3.zero).AddComponent<Localisation>();
		// Each language is read from Languages/<name>.xml beside the program, and the order
		// English then Russian is kept in LandXML.
		localisation.LandXML = new Object[] { Language("English"), Language("Russian") };
		Label("Hint", 20f, 1200f, string.Empty).gameObject.AddComponent<IdentTextLabel>().resultRoot = "Hint";
		GameObject title = Make("Title", Vector3.zero);
		title.AddComponent<GUIText>();
		// The title object gets its GUIText before TextIdent, which is given "Coin Pusher".
		title.AddComponent<TextIdent>().Text = "Coin Pusher";

		SImpanData data = Make("SImpanData", Vector3.zero).AddComponent<SImpanData>();
		// One SImpanData instance is shared by the score manager and every ad script that takes
		// one.
		score.simpanData = data;
		GameObject ads = Make("Ads", Vector3.zero);
		Ads_AdColony adColony = ads.AddComponent<Ads_AdColony>();
		Ad_UnityAds unityAds = ads.AddComponent<Ad_UnityAds>();
		Ads_StartApp startApp = ads.AddComponent<Ads_StartApp>();
		Ads_NativeX nativeX = ads.AddComponent<Ads_NativeX>();
		Ads_TapJoy tapJoy = ads.AddComponent<Ads_TapJoy>();
		Ads_Supersonic supersonic = ads.AddComponent<Ads_Supersonic>();
		Ads = ads.AddComponent<Ads_Controller>();
		// AdColony, Unity Ads, StartApp, NativeX and the controller share one SImpanData. The
		// Tapjoy and Supersonic scripts receive none.
		adColony.simpanData = unityAds.simpanData = startApp.simpanData = nativeX.simpanData = Ads.simpanData = data;
		// NativeX gets the same GUI script, StartApp and AdColony as the controller, which lets
		// its own rewarded video go through AdColony.
		nativeX.gScript = Ads.gScript = gui;
		nativeX.sa = Ads.sa = startApp;
		nativeX.ac = Ads.ac = adColony;
		Ads.ua = unityAds;
		Ads.nx = nativeX;
		Ads.tj = tapJoy;
		Ads.ss = supersonic;

		Make("Sea", new Vector3(0f, -5f, 20f)).AddComponent<SeaMoving>();
		GameObject fish = Make("Fish", new Vector3(7f, 13.38448f, 0.6835724f));
		// Fish starts at x 7 facing -90 degrees about y, and Fish1 starts at x about -7.43 facing
		// +90 degrees. They start on opposite sides.
		fish.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		fish.AddComponent<fishmov>();
		GameObject fish1 = Make("Fish1", new Vector3(-7.428637f, 6.4561f, -1.110165f));
		fish1.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		fish1.AddComponent<fishmov1>();

		// Runs after every field above is assigned, so the scripts start with their references
		// already set.
		Engine.Load();
	}

	static GameObject Make(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go;
	}

	static Texture2D Blank(string name, int width, int height)
	{
		// Only the size and name are set; the content is blank.
		return new Texture2D(width, height) { name = name };
	}

	static AudioClip Clip(string name, float seconds)
	{
		// Mono at 44100 Hz, so a 0.5-second clip holds 22,050 samples. The cast drops any fraction
		// of a sample.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	static TextAsset Language(string name)
	{
		// File.ReadAllText throws if the language file is missing, which stops Load.
		return new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Languages", name + ".xml")));
	}

	static GameObject Text(string tag, string text)
	{
		GameObject go = Make(tag, Vector3.zero);
		// The object's name and tag are the same, and Program.Text finds it by that tag.
		go.tag = tag;
		go.AddComponent<UnityEngine.UI.Text>().text = text;
		return go;
	}

	static T Ui<T>(string name, float x, float y, float depth, Texture2D image) where T : UIBase
	{
		// GUI pixels map to (x, -y, -depth), so LevelUpPanel at (160, 540) with depth 10 lands at
		// (160, -540, -10).
		T element = Make(name, new Vector3(x, -y, -depth)).AddComponent<T>();
		element.UI_Data = new UIData { Image = image, Style = new GUIStyle() };
		// The image is also the style's background, so an element with a null image, such as a
		// label, draws no background.
		element.UI_Data.Style.normal.background = image;
		return element;
	}

	static UILabel Label(string name, float x, float y, string text)
	{
		// Labels sit at depth 2 with no image and use the fixed 400 x 40 size instead of a size
		// taken from a texture.
		UILabel label = Ui<UILabel>(name, x, y, 2f, null);
		label.UI_Data.Text = text;
		label.UI_Data.ManualSize = new Vector2(400f, 40f);
		label.rectIdentification = UIBase.RectIdentification.Manual;
		return label;
	}

	static Transform InfoText(string name)
	{
		GameObject prefab = Ui<UIDrawTexture>(name, 210f, 400f, 5f, Blank(name, 300, 80)).gameObject;
		// The info text is registered as a prefab, so InfoViewManager gets a template transform
		// rather than an on-screen element.
		Engine.Prefab(prefab);
		return prefab.transform;
	}

	/// <summary>
	/// Drawn only by the wheel itself, so kept out of the UI's own pass, with its rect as the
	/// inspector sets it.
	/// </summary>
	static UIDrawTexture WheelPart(string name, Rect rect)
	{
		// Depth 9 puts the wheel parts in front of labels at depth 2 and behind the depth-10
		// dialogs.
		UIDrawTexture part = Ui<UIDrawTexture>(name, rect.x, rect.y, 9f, Blank(name, (int)rect.width, (int)rect.height));
		part.gameObject.SetActive(false);
		part.RectElement = rect;
		return part;
	}

	static UIButton WheelButton(string name, WeelButton.Init init)
	{
		UIButton button = Ui<UIButton>(name, 260f, 760f, 9f, Blank(name, 200, 80));
		button.UI_Data.Text = name;
		// The WeelButton's init value tells the two wheel buttons apart.
		button.gameObject.AddComponent<WeelButton>().init = init;
		return button;
	}
}
