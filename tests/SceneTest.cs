/*
 * Gives every scene test a fresh start: each test gets its own save folder under the temp path, a
 * fixed screen size and random seed, and game console output captured in Output. The scene is
 * loaded only after all of that is set. Dispose undoes this, restoring the console and deleting
 * the folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the start's scene afresh, saving to a folder of its own, with what the game
/// prints captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// Kept so Dispose can restore the real console; otherwise later tests would keep writing into
	/// this test's writer.
	/// </summary>
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Output = new StringWriter();

	protected SceneTest()
	{
		// The new Guid gives each test its own folder, so no save file carries over between tests;
		// Dispose deletes it.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "coinpusher-test-" + Guid.NewGuid());
		Screen.width = 720;
		Screen.height = 1280;
		InfoViewPanel.g_fShow = true;
		// A fixed seed makes random choices, such as the prize face, the same on every run.
		UnityEngine.Random.InitState(7);
		Console.SetOut(Output);
		Scene.Load();
	}

	public void Dispose()
	{
		Engine.Reset();
		Console.SetOut(console);
		if (Directory.Exists(Application.persistentDataPath))
		{
			Directory.Delete(Application.persistentDataPath, true);
		}
	}

	protected static GameManager Game { get { return GameManager.instance; } }
	protected static ScoreManager Score { get { return ScoreManager.instance; } }
	protected static TapManager Tap { get { return (TapManager)UnityEngine.Object.FindObjectOfType(typeof(TapManager)); } }
	protected static GUIScriptOnly Gui { get { return (GUIScriptOnly)UnityEngine.Object.FindObjectOfType(typeof(GUIScriptOnly)); } }

	protected static void SetCoins(int coins)
	{
		Score.CoinsCount.GetComponent<UnityEngine.UI.Text>().text = coins.ToString();
	}

	protected static int Count(CoinBase.CoinType type)
	{
		return Game.CoinsList.FindAll(coin => coin.cointType == type).Count;
	}

	/// <summary>
	/// Splitting on the text gives one more piece than there are matches, so "x[sound] Music
	/// y[sound] Music" gives 3 pieces and a count of 2.
	/// </summary>
	protected int Printed(string text)
	{
		return Output.ToString().Split(text).Length - 1;
	}
}
