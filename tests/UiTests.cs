/*
 * UI tests: info texts, the prize wheel, sounds, layout for different screen sizes, the shop alert
 * and localisation. Most checks read GUI.Drawn, the list of recorded draw lines such as "texture
 * Name (x, y, w, h)" or "button 'Start'", or look up scene objects by name.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UiTests : SceneTest
{
	/// <summary>
	/// Returns the first recorded draw line beginning with start, or null when there is none.
	/// </summary>
	static string Drawn(string start)
	{
		return GUI.Drawn.Find(line => line.StartsWith(start));
	}

	[Fact]
	public void InfoTextsShowForEachKindRiseAndGoAfterThreeAndAHalfSeconds()
	{
		Engine.Run(0.1f);
		// CollisionCount 2, 3 and 4 switch the same InfoCoin object to DoubleCoins, TripleCoins
		// and CoinsParty.
		Game.CollisionCount = 2;
		Game.SetViewText(InfoViewManager.ViewText.Coin);
		GameObject coinText = GameObject.Find("InfoCoin");
		Assert.Equal("DoubleCoins", coinText.GetComponent<UIDrawTexture>().UI_Data.Image.name);
		Game.CollisionCount = 3;
		Game.SetViewText(InfoViewManager.ViewText.Coin);
		Assert.Equal("TripleCoins", coinText.GetComponent<UIDrawTexture>().UI_Data.Image.name);
		Game.CollisionCount = 4;
		Game.SetViewText(InfoViewManager.ViewText.Coin);
		Assert.Equal("CoinsParty", coinText.GetComponent<UIDrawTexture>().UI_Data.Image.name);
		Game.SetViewText(InfoViewManager.ViewText.GiantCoins);
		Assert.NotNull(GameObject.Find("InfoGiantCoins"));

		// The text rises during the first second, and after 3.6 s both info objects are gone.
		float y = coinText.transform.position.y;
		Engine.Run(1f);
		Assert.True(coinText.transform.position.y > y);
		Assert.NotNull(Drawn("texture CoinsParty"));
		Engine.Run(2.6f);
		Assert.Null(GameObject.Find("InfoCoin"));
		Assert.Null(GameObject.Find("InfoGiantCoins"));

		// With g_fShow off, no InfoBonusXP object is made.
		InfoViewPanel.g_fShow = false;
		Game.SetViewText(InfoViewManager.ViewText.BonusXP);
		Assert.Null(GameObject.Find("InfoBonusXP"));
	}

	[Fact]
	public void WheelSpinsStopsOnASlotPaysItAndCloses()
	{
		Engine.Run(0.1f);
		// The Start button is not drawn until the wheel panel is opened.
		Assert.Null(Drawn("button 'Start'"));
		Scene.WheelPanel.SetActive(true);
		Scene.Wheel.InitWeelMode();
		Assert.Equal(GameManager.GameMode.ViewMenu, Game.gameMode);
		// The same point is tapped as Start and, 2 s later, as Stop. The loop waits at most 1800
		// frames for the result text, and one more frame lets the wheel be drawn at its final
		// angle.
		Engine.Tap(360f, 480f);
		Assert.Equal(0, Printed("Error:"));
		Assert.True(Scene.Wheel.StopButton.gameObject.activeSelf);
		Assert.False(Scene.Wheel.StartButton.gameObject.activeSelf);
		Engine.Run(2f);
		Engine.Tap(360f, 480f);
		for (int frame = 0; frame < 60 * 30 && !Scene.Wheel.ViewerText.gameObject.activeSelf; frame++)
		{
			Engine.Frame();
		}
		Engine.Frame();
		string wheel = Drawn("texture Wheel ");
		// The angle follows "turned" plus a space, which is 7 characters; with no "turned" the
		// angle is 0. Slots are 18 degrees wide, so an angle of 54 pays slot 3.
		float angle = wheel.Contains("turned") ? float.Parse(wheel.Substring(wheel.IndexOf("turned") + 7)) : 0f;
		Assert.Equal(0f, angle % 18f);
		int won = Scene.Wheel.coinsCount[(int)angle / 18];
		Assert.Equal(50 + won, Score.GetCoinsCount());
		Assert.Equal("You just won " + won + " coins!", Scene.Wheel.ViewerText.UI_Data.Text);
		Engine.Run(3f);
		Assert.False(Scene.WheelPanel.activeSelf);
		Assert.False(Scene.Wheel.ViewerText.gameObject.activeSelf);
		Assert.True(Scene.Wheel.StartButton.gameObject.activeSelf);
		Assert.Null(Drawn("button 'Start'"));
		Assert.Equal(GameManager.GameMode.Playing, Game.gameMode);
	}

	[Fact]
	public void WheelComingToRestPastThreeFiftyOnePaysSlotZero()
	{
		Engine.Run(0.1f);
		Scene.WheelPanel.SetActive(true);
		Scene.Wheel.InitWeelMode();
		Scene.Wheel.StartWeel();
		Scene.Wheel.StopWeel();
		// Reflection sets the private angle to 355 with a tiny velocity, so the wheel stops on the
		// next frame. Past 351 it wraps to 0 and pays slot 0.
		FieldInfo angle = typeof(SpinWeelManager).GetField("angleCurrent", BindingFlags.Instance | BindingFlags.NonPublic);
		angle.SetValue(Scene.Wheel, 355f);
		typeof(SpinWeelManager).GetField("angleVelocity", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Scene.Wheel, 0.001f);
		Engine.Frame();
		Assert.Equal(0f, angle.GetValue(Scene.Wheel));
		Assert.Equal(50 + Scene.Wheel.coinsCount[0], Score.GetCoinsCount());
		Engine.Run(3f);
		Assert.False(Scene.WheelPanel.activeSelf);
	}

	[Fact]
	public void EachSoundPlaysItsClipOnlyWhileSoundIsOn()
	{
		Engine.Run(0.1f);
		SoundManager sound = SoundManager.instance;
		int before = Printed("[sound]");
		// Each of the 12 SoundType values prints one line, and CloseWall appears once. AudioPlay
		// for Shake then adds a second Shake line.
		foreach (SoundManager.SoundType type in Enum.GetValues(typeof(SoundManager.SoundType)))
		{
			sound.PlayPointSound(type, Vector3.zero);
		}
		Assert.Equal(before + 12, Printed("[sound]"));
		Assert.Equal(1, Printed("[sound] CloseWall"));
		sound.AudioPlay(SoundManager.SoundType.Sound_Shake);
		Assert.Equal(2, Printed("[sound] Shake"));

		// After Mute is set to false, the two calls add only one line between them.
		Game.Mute = false;
		sound.PlayPointSound(SoundManager.SoundType.Sound_Levelup, Vector3.zero);
		sound.AudioPlay(SoundManager.SoundType.Sound_Shake);
		Assert.Equal(before + 13, Printed("[sound]"));
	}

	[Fact]
	public void ElementsDrawInDepthOrderAndScaleToTheScreenWidth()
	{
		// On a 1440 by 2560 screen the scene is reloaded so the layout uses the new size. The
		// score bar is drawn before its label and the label before Start, the bar slot lands at
		// (500, 2080, 80, 80), and the camera sits at z -28.
		Screen.width = 1440;
		Screen.height = 2560;
		Scene.Load();
		Scene.WheelPanel.SetActive(true);
		Engine.Run(0.1f);
		Assert.True(GUI.Drawn.IndexOf(Drawn("texture ScoreBar")) < GUI.Drawn.IndexOf(Drawn("label '0/100'")));
		Assert.True(GUI.Drawn.IndexOf(Drawn("label '0/100'")) < GUI.Drawn.IndexOf(Drawn("button 'Start'")));
		Assert.Equal("texture BarOn (500, 2080, 80, 80)", Drawn("texture BarOn"));
		Assert.Equal("button FreeCoins (620, 2410, 400, 200)", Drawn("button FreeCoins"));
		Assert.Equal(-28f, Camera.main.transform.position.z);
	}

	[Fact]
	public void ElementsAndPanelsMoveForTheScreenRatio()
	{
		// A 480 by 640 screen has a ratio of 0.75 against 0.5625 for 720 by 1280. Bar positions
		// scale by 4/3, the alert moves by half the ratio difference times 100, and the camera
		// sits at z -32.
		Screen.width = 480;
		Screen.height = 640;
		Scene.Load();
		Engine.Run(0.1f);
		Assert.Equal(250f * 4f / 3f, Tap.TapCoinsBar[0].transform.position.x, 3);
		Game.ShopAlertView();
		Engine.Frame();
		Assert.Equal(-440f * 4f / 3f + (0.75f - 0.5625f) / 2f * 100f, Game.ShopAlert.transform.position.y, 3);
		Assert.Equal("button FreeCoins (140, 490, 200, 100)", Drawn("button FreeCoins"));
		Assert.Equal(-32f, Camera.main.transform.position.z);
	}

	[Fact]
	public void ShopAlertClosesOnAClickInsideItOnly()
	{
		Engine.Run(0.1f);
		Game.ShopAlertView();
		Engine.Frame();
		// A tap at y 1250 leaves the alert open; a tap at 640 closes it.
		Engine.Tap(360f, 1250f);
		Assert.True(Game.ShopAlert.activeSelf);
		Engine.Tap(360f, 640f);
		Assert.False(Game.ShopAlert.activeSelf);
	}

	[Fact]
	public void LanguageFollowsTheSystemAndLabelsFillFromTheirData()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		Scene.Load();
		Engine.Frame();
		// LANG is put back before any assert, so a failing check cannot leave it set for later
		// tests. The private static rootNode is read by reflection to find the loaded language's
		// Name.
		Environment.SetEnvironmentVariable("LANG", lang);
		object root = typeof(Localisation).GetField("rootNode", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		Assert.Equal("Russian", ((System.Xml.XmlNode)root).Attributes["Name"].Value);
		Assert.Equal("Coin Pusher", GameObject.Find("Title").GetComponent<GUIText>().text);

		IdentTextLabel hint = GameObject.Find("Hint").GetComponent<IdentTextLabel>();
		hint.SetText(1);
		Assert.Equal("Spin the wheel for free coins", hint.GetComponent<UILabel>().UI_Data.Text);
	}

	[Fact]
	public void IdentTextLabelWithAnUnknownTagOrIndexGivesNoText()
	{
		Engine.Frame();
		IdentTextLabel hint = GameObject.Find("Hint").GetComponent<IdentTextLabel>();
		// Index 0 sets the hint and index 5 leaves it unchanged. With an unknown resultRoot, index
		// 0 gives an empty text.
		hint.SetText(0);
		hint.SetText(5);
		Assert.Equal("Tap the top of the table to drop a coin", hint.GetComponent<UILabel>().UI_Data.Text);
		hint.resultRoot = "Unknown";
		hint.SetText(0);
		Assert.Equal(string.Empty, hint.GetComponent<UILabel>().UI_Data.Text);
	}
}
