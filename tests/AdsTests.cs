/*
 * Checks the built scene's ad wiring: which network each rewarded-video call reaches, when
 * diamonds or coins are credited, how the offer walls behave, the timed banner and the exit
 * dialog. It also checks how the sea and fish move. Tests count the lines printed by the networks
 * through Printed and read balances from Score. Most of them first run 0.1 s so the scene has
 * started.
 */
using System.IO;
using NativeX.UnityPlugin;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void RewardedVideosAlternateNetworksAndEachFinishedOneCreditsADiamond()
	{
		Engine.Run(0.1f);
		Scene.Ads.showRewardedVideo();
		// Calls alternate AdColony, Unity Ads, AdColony, and each finished video adds exactly one
		// diamond, so the count goes 1 then 2.
		Assert.Equal(1, Printed("[AdColony] rewarded video"));
		Assert.Equal(1, Score.GetDiamondsCount());
		Scene.Ads.showRewardedVideo();
		Assert.Equal(1, Printed("[Unity Ads] video"));
		Assert.Equal(2, Score.GetDiamondsCount());
		Scene.Ads.showRewardedVideo();
		Assert.Equal(2, Printed("[AdColony] rewarded video"));
	}

	[Fact]
	public void SkippedOrUnshownVideoCreditsNothing()
	{
		Engine.Run(0.1f);
		// With the stored network set to "ua" and Unity Ads reporting Skipped, nothing is
		// credited.
		Scene.Ads.simpanData.SetPlayerVideoAds("ua");
		Advertisement.Result = ShowResult.Skipped;
		Scene.Ads.showRewardedVideo();
		Assert.Equal(0, Score.GetDiamondsCount());
		// The following call goes to AdColony, which prints its video line, but with Shown false
		// it still credits nothing.
		AdColony.Shown = false;
		Scene.Ads.showRewardedVideo();
		Assert.Equal(1, Printed("[AdColony] rewarded video"));
		Assert.Equal(0, Score.GetDiamondsCount());
	}

	[Fact]
	public void AdColonyVideoAfterANoAdCreditsOneDiamond()
	{
		Engine.Run(0.1f);
		// The first call finds no AdColony ad. After the restore, a single video must give exactly
		// one diamond, not two, so the failed attempt leaves no credit behind.
		AdColony.Available = false;
		Scene.Ads.showRewardedVideo();
		AdColony.Available = true;
		Scene.Ads.simpanData.SetPlayerVideoAds("ac");
		Scene.Ads.showRewardedVideo();
		Assert.Equal(1, Score.GetDiamondsCount());
	}

	[Fact]
	public void OfferWallsOpenTheirNetworksAndNativeXRewardsAreCoins()
	{
		Engine.Run(0.1f);
		Scene.Ads.showOfferWall1();
		Assert.Equal(1, Printed("[TapJoy] offer wall"));
		Scene.Ads.showOfferWall2();
		Assert.Equal(1, Printed("[Supersonic] offer wall"));
		// A 25-coin NativeX reward on top of the starting 50 gives 75, and the offer-wall chooser
		// is closed afterwards.
		NativeXPlugin.OfferReward = 25;
		Scene.Ads.showOfferWall3();
		Assert.Equal(1, Printed("[NativeX] PLAYERGENERATED shown"));
		Assert.Equal(75, Score.GetCoinsCount());
		Assert.False(Scene.Ads.gScript.PilihOfferwall.activeSelf);

		// NativeX's own rewarded video is routed to AdColony and credits one diamond, like the
		// controller's.
		Scene.Ads.nx.showRewardedVideo();
		Assert.Equal(1, Printed("[AdColony] rewarded video"));
		Assert.Equal(1, Score.GetDiamondsCount());
	}

	[Fact]
	public void BannerComesAfterThreeSecondsAndEscapeOpensTheExitDialog()
	{
		// The banner must not appear by 2.9 s but must appear by 3.1 s, which pins its delay near
		// three seconds.
		Engine.Run(2.9f);
		Assert.Equal(0, Printed("[StartApp] banner"));
		Engine.Run(0.2f);
		Assert.Equal(1, Printed("[StartApp] banner at BOTTOM"));

		Engine.Key(KeyCode.Escape);
		Assert.True(Scene.Ads.gScript.ExitPanel.activeSelf);
		Assert.True(Scene.Ads.gScript._isPanelAktif);
		// The full-page ad comes between 0.4 and 0.6 s after Escape opens the dialog.
		Engine.Run(0.4f);
		Assert.Equal(0, Printed("[StartApp] FULLPAGE ad"));
		Engine.Run(0.2f);
		Assert.Equal(1, Printed("[StartApp] FULLPAGE ad"));

		Scene.Ads.exitNo();
		Assert.False(Scene.Ads.gScript.ExitPanel.activeSelf);
		Assert.False(Scene.Ads.gScript._isPanelAktif);
		// exitYes quits and leaves userdata.json in the persistent data folder.
		Scene.Ads.exitYes();
		Assert.True(Engine.HasQuit);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "userdata.json")));
	}
}

public class SceneryTests : SceneTest
{
	[Fact]
	public void SeaBobsTwoUnitsAndFishSwimAcrossAndStartAgain()
	{
		Transform sea = GameObject.Find("Sea").transform;
		Transform fish = GameObject.Find("Fish").transform;
		Transform fish1 = GameObject.Find("Fish1").transform;
		float lowest = 0f;
		// Steps 360 frames, tracking the lowest height the sea reaches.
		for (int frame = 0; frame < 60 * 6; frame++)
		{
			Engine.Frame();
			lowest = sea.position.y < lowest ? sea.position.y : lowest;
		}
		// The sea starts at y -5, so a lowest point of -7 means it sank two units, and it ends the
		// run above -6.
		Assert.Equal(-7f, lowest, 1);
		Assert.True(sea.position.y > -6f);
		// Fish moved from x 7 to about 1, and Fish1 from about -7.43 to -1.43, which is six units
		// each.
		Assert.Equal(1f, fish.position.x, 1);
		Assert.Equal(-1.43f, fish1.position.x, 1);
		Engine.Run(8f);
		// After 8 more seconds Fish is back between 6 and its start at about 7.16, and after 2
		// more Fish1 is back near its start, so both have restarted.
		Assert.InRange(fish.position.x, 6f, 7.155866f);
		Engine.Run(2f);
		Assert.InRange(fish1.position.x, -7.428637f, -6.5f);
	}
}
