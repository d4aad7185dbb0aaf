/*
 * Tests for the coin table: start layout, taps, the plate, coin regeneration, offline coins, save
 * and reload, levels, the wall, shakes, bonuses and the prize bell. Each test advances time with
 * Engine frames, runs, taps and pauses, then reads state through the SceneTest helpers.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TableTests : SceneTest
{
	[Fact]
	public void FirstStartLaysDefaultCoinsAndSetsTheLevelBarAfterOneSecond()
	{
		// One frame is enough for the start to lay the table: 58 walk coins plus one prize make
		// the 59 that GetCoins reports.
		Engine.Frame();
		Assert.Equal(58, Count(CoinBase.CoinType.CoinWalk));
		CoinBase prize = Game.CoinsList.Find(coin => coin.cointType == CoinBase.CoinType.CoinPrize);
		Assert.InRange(prize.face, 1, 9);
		Assert.Equal(59, Game.GetCoins());
		Assert.Equal("0/100", Score.Score.UI_Data.Text);
		Assert.Equal("1", Score.Level.UI_Data.Text);
		Assert.Equal(1, Printed("[sound] Music"));

		// The bar still reads 0 at half a second and changes only once a full second has passed,
		// giving 0.9 * 50/100 = 0.45.
		Score.Score.UI_Data.Text = "50/100";
		Engine.Run(0.5f);
		Assert.Equal(0f, Score.ScoreTexture.transform.localScale.x);
		Engine.Run(0.5f);
		Assert.Equal(0.45f, Score.ScoreTexture.transform.localScale.x, 3);
	}

	[Fact]
	public void TapInTheZoneDropsACoinAtItsXForOneCoin()
	{
		Engine.Run(0.5f);
		// Tapping at x 540 on the 720-wide screen drops one coin at world x 2.8125. The spent coin
		// takes the count from 50 to 49, and the table count rises from 59 to 60.
		Engine.Tap(540f, 1000f);
		CoinBase coin = Game.CoinsList[Game.CoinsList.Count - 1];
		Assert.Equal(60, Game.GetCoins());
		// Vectors are compared through ToString, which rounds the components, so tiny float
		// differences do not fail the test.
		Assert.Equal(new Vector3(2.8125f, 3f, 4f).ToString(), coin.transform.position.ToString());
		Assert.Equal(49, Score.GetCoinsCount());
		Assert.Equal(1, Tap.TapCount);
		Assert.Equal("BarOff", Tap.TapCoinsBar[0].UI_Data.Image.name);
		Assert.True(Tap.TouchObjectTransform.GetComponent<TapZoneViewer>().IsTouch);
	}

	[Fact]
	public void TapIsIgnoredOutsideTheZoneWithEveryBarSlotUsedOrWhileAPanelIsOpen()
	{
		Engine.Run(0.5f);
		// Three taps, each refused for its own reason: y 200 is outside the zone, TapCount is
		// forced to the number of bar slots, and then the exit panel is open. The counts stay at
		// 59 and 50.
		Engine.Tap(360f, 200f);
		Tap.TapCount = Tap.TapCoinsBar.Count;
		Engine.Tap(360f, 1000f);
		Tap.TapCount = 0;
		Gui.OpenExit();
		Engine.Tap(360f, 1000f);
		Assert.Equal(59, Game.GetCoins());
		Assert.Equal(50, Score.GetCoinsCount());
	}

	[Fact]
	public void TapWithNoCoinsOpensTheShopInstead()
	{
		Engine.Run(0.5f);
		SetCoins(0);
		Engine.Tap(360f, 1000f);
		Assert.True(Game.ShopAlert.activeSelf);
		Assert.Equal(59, Game.GetCoins());
		Assert.Equal(0, Score.GetCoinsCount());
	}

	[Fact]
	public void PlateTravelsTenUnitsAndEachReturnRefillsTheTapBar()
	{
		Engine.Run(0.5f);
		Engine.Tap(360f, 1000f);
		Engine.Tap(300f, 1000f);
		Assert.Equal(2, Tap.TapCount);
		// Waiting WaitTouchTime plus one frame lets the touch marker go off before the plate is
		// watched.
		Engine.Run(Game.settings.WaitTouchTime + Engine.FrameTime);
		Assert.False(Tap.TouchObjectTransform.GetComponent<TapZoneViewer>().IsTouch);

		Transform plate = Game.targetObjects.Plate;
		float nearest = plate.position.z;
		// The loop stops after 600 frames at most, so a plate that never returns cannot hang the
		// test. It keeps the lowest z reached, which must round to -5.
		for (int frame = 0; frame < 600 && Tap.TapCount > 0; frame++)
		{
			Engine.Frame();
			nearest = Mathf(nearest, plate.position.z);
		}
		Assert.Equal(-5f, nearest, 0);
		Assert.Equal(0, Tap.TapCount);
		// Once every return has brought TapCount back to 0, slot 1 shows BarOn again.
		Assert.Equal("BarOn", Tap.TapCoinsBar[1].UI_Data.Image.name);
	}

	/// <summary>
	/// Returns the smaller of a and b. Inside this class the name refers to this method, not to
	/// UnityEngine.Mathf.
	/// </summary>
	static float Mathf(float a, float b)
	{
		return a < b ? a : b;
	}

	[Fact]
	public void CountdownGivesACoinUnderFiftyAndShowsNextInOnlyThen()
	{
		// 48 is under the cap of 50. After 1.1 s the label reads 29, and 30 s later one coin has
		// been added, making 49.
		SetCoins(48);
		Engine.Run(1.1f);
		GameObject next = GameObject.FindGameObjectWithTag("txtWaktu");
		Assert.Equal("Next in : 29", next.GetComponent<UnityEngine.UI.Text>().text);
		Engine.Run(30f);
		Assert.Equal(49, Score.GetCoinsCount());
		Assert.Equal(1, Printed("[sound] Regeneration"));
		// Once the count is back at 50, a single frame is enough to hide the label.
		SetCoins(50);
		Engine.Frame();
		Assert.False(next.activeSelf);
	}

	[Fact]
	public void CountdownAtTheCapGivesNothing()
	{
		// At the cap of 50, a full countdown adds no coin and plays no sound.
		Engine.Run(31f);
		Assert.Equal(50, Score.GetCoinsCount());
		Assert.Equal(0, Printed("[sound] Regeneration"));
	}

	[Fact]
	public void BackAfterNineHundredSecondsGivesThreeCoins()
	{
		// A 900 s pause adds three coins, taking 40 to 43.
		Engine.Run(0.1f);
		SetCoins(40);
		Engine.Pause(900f);
		Assert.Equal(43, Score.GetCoinsCount());
	}

	[Fact]
	public void OfflineCoinsNeverPassTheCap()
	{
		Engine.Run(0.1f);
		// The 900 s pause fills 49 only up to 50, and a longer pause after that still leaves 50.
		SetCoins(49);
		Engine.Pause(900f);
		Assert.Equal(50, Score.GetCoinsCount());
		Engine.Pause(3000f);
		Assert.Equal(50, Score.GetCoinsCount());
	}

	[Fact]
	public void PauseAndQuitSaveTheGameThatTheNextStartLays()
	{
		// The tap drops a coin and spends one, and score and diamonds are then set. The pause must
		// write userdata.json before the quit.
		Engine.Run(0.5f);
		Engine.Tap(540f, 1000f);
		Score.SetScoreCoinsUp(5);
		Score.SetRewardedDiamondsCount(2);
		Engine.Run(0.2f);
		Engine.Pause(1f);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "userdata.json")));
		Engine.Run(0.3f);
		Application.Quit();

		// The second load uses the same persistentDataPath, so it reads the file the pause and
		// quit wrote.
		Scene.Load();
		Engine.Frame();
		Assert.Equal(60, Game.GetCoins());
		Assert.Equal(1, Count(CoinBase.CoinType.CoinPrize));
		// The dropped coin is laid last, at index 59, in the same place it was dropped.
		Assert.Equal(new Vector3(2.8125f, 3f, 4f).ToString(), Game.CoinsList[59].transform.position.ToString());
		Assert.Equal(49, Score.GetCoinsCount());
		Assert.Equal(2, Score.GetDiamondsCount());
		Assert.Equal("5/100", Score.Score.UI_Data.Text);
		Assert.Equal(0.5f, Game.GetPauseTime(), 2);
	}

	[Fact]
	public void ScoreAtTheTargetRaisesTheLevelWithCarryOver()
	{
		Engine.Run(0.1f);
		// 98 + 5 = 103 passes the target of 100. The level becomes 2, the target becomes 203, and
		// the bar shows the carried 3 out of that level's width of 103.
		Score.SetScoreCoinsUp(98);
		Score.SetScoreCoinsUp(5);
		Assert.Equal("2", Score.Level.UI_Data.Text);
		Assert.Equal("103/203", Score.Score.UI_Data.Text);
		Assert.Equal(0.9f * 3f / 103f, Score.ScoreTexture.transform.localScale.x, 4);
		GameObject panel = ((InfoViewManager)Object.FindObjectOfType(typeof(InfoViewManager))).LevelUpViewPanel;
		Assert.True(panel.activeSelf);
		Assert.Equal(1, Printed("[sound] LevelUp"));
		// The level-up panel closes by itself within 2.1 s.
		Engine.Run(2.1f);
		Assert.False(panel.activeSelf);

		// Reaching 203 exactly also raises the level; the next target is 309, so the gaps run 100,
		// 103 and 106.
		Score.SetScoreCoinsUp(100);
		Assert.Equal("203/309", Score.Score.UI_Data.Text);
		Assert.Equal("3", Score.Level.UI_Data.Text);
	}

	[Fact]
	public void SavedScoreWithoutSlashGetsItsLevelTarget()
	{
		Engine.Run(0.1f);
		// A saved score with no slash is given the target for its level, here 203 for level 2.
		// Adding 53 then reaches 203 and raises the level to 3.
		Score.SetScoreLoadData(new ScoreData { Level = "2", Score = "150", CoinsCount = "10", DiamondsCount = "1" });
		Assert.Equal("150/203", Score.Score.UI_Data.Text);
		Score.SetScoreCoinsUp(53);
		Assert.Equal("3", Score.Level.UI_Data.Text);
	}

	[Fact]
	public void WallRisesForItsViewTimeEachCallExtendingItThenGoesBack()
	{
		Engine.Run(0.1f);
		Transform wall = Game.wall.RootWall.transform;
		// After 1.1 s the wall is up at 0.5. The second call made 1.1 s later keeps it up at 8.1
		// s, and by 11.1 s it is back at -3.
		Game.WallAction();
		Engine.Run(1.1f);
		Assert.Equal(0.5f, wall.position.y, 3);
		Game.WallAction();
		Engine.Run(7f);
		Assert.Equal(0.5f, wall.position.y, 3);
		Engine.Run(3f);
		Assert.Equal(-3f, wall.position.y, 3);
	}

	[Fact]
	public void ShakeMovesTheBetPausesThePlateAndPushesCoinsThenRestores()
	{
		Engine.Run(0.1f);
		Vector3 bet = Game.Bet.position;
		float plate = Game.targetObjects.Plate.position.z;
		// With a count of 20, the bet is moved after one frame and is back in place, with no
		// rotation, after 20 more frames. The plate keeps its z, and the first coin gets a z
		// velocity of -8 * 21 / 60.
		Game.VibroCollisionCount = 20;
		Game.VibrateMainBet();
		Engine.Frame();
		Assert.NotEqual(bet.ToString(), Game.Bet.position.ToString());
		Engine.Run(20 * Engine.FrameTime);
		Assert.Equal(bet.ToString(), Game.Bet.position.ToString());
		Assert.Equal(Quaternion.identity.ToString(), Game.Bet.rotation.ToString());
		Assert.Equal(plate, Game.targetObjects.Plate.position.z);
		Assert.Equal(-8f * 21 / 60f, Game.CoinsList[0].GetComponent<Rigidbody>().velocity.z, 3);
	}

	[Fact]
	public void GiantShakeUsesTheGiantTableForTenFramesAndPushesSofter()
	{
		Engine.Run(0.1f);
		// A count of 10 gives x = 3/12 after one frame and 0 after ten more. The push is softer,
		// at -3 * 11 / 60.
		Game.VibroCollisionCount = 10;
		Game.VibrateMainBet();
		Engine.Frame();
		Assert.Equal(3f / 12f, Game.Bet.position.x, 3);
		Engine.Run(10 * Engine.FrameTime);
		Assert.Equal(0f, Game.Bet.position.x);
		Assert.Equal(-3f * 11 / 60f, Game.CoinsList[0].GetComponent<Rigidbody>().velocity.z, 3);
	}

	[Fact]
	public void ASeriesOfHitsTurnsAPlainCoinIntoABonus()
	{
		Engine.Run(0.1f);
		// With CollisionCount 2, a bonus has appeared after 3.6 s while the coin total stays 59,
		// and the count is reset to 0. A second run with a count of 1 adds no bonus.
		Game.CollisionCount = 2;
		Game.SetViewText(InfoViewManager.ViewText.Coin);
		Engine.Run(3.6f);
		Assert.Equal(1, Game.GetBonusCount());
		Assert.Equal(59, Game.GetCoins());
		Assert.Equal(0, Game.CollisionCount);

		Game.CollisionCount = 1;
		Game.SetViewText(InfoViewManager.ViewText.Coin);
		Engine.Run(3.6f);
		Assert.Equal(1, Game.GetBonusCount());
	}

	[Fact]
	public void BellLaysANewPrizeWhenNoneIsOnTheTable()
	{
		Engine.Run(0.1f);
		CoinBase prize = Game.CoinsList.Find(coin => coin.cointType == CoinBase.CoinType.CoinPrize);
		// The prize is removed from the list as well as destroyed. On the next frame one new prize
		// is laid at FirstPrizePosition and PrizeGenerated is printed once.
		Game.RemoveCoin(prize);
		Object.Destroy(prize.gameObject);
		Engine.Frame();
		CoinBase bell = Game.CoinsList.Find(coin => coin.cointType == CoinBase.CoinType.CoinPrize);
		Assert.NotNull(bell);
		Assert.Equal(Game.targetObjects.FirstPrizePosition.position.ToString(), bell.transform.position.ToString());
		Assert.Equal(1, Printed("[sound] PrizeGenerated"));
	}
}
