/*
 * Drives the built scene from a text script. Each non-blank line is echoed, split on spaces and
 * handed to Run, which turns it into engine steps, simulated button presses or a dump of the game
 * state. Bad or missing arguments print a usage line and the loop goes on. Scene.Load must come
 * first, because Button and Show read the static references and the tagged text objects that it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Loads the scene and runs it on commands read from standard input, one a line, until quit or
/// the end of the input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene.Load();
		string line;
		// HasQuit is tested before each read, so no further line is taken once the game has quit,
		// for example after "quit" or the exit button.
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Runs of spaces give empty entries, which are removed, so a line of only spaces is
			// skipped without an echo.
			if (words.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			try
			{
				Run(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("usage: wait S | tap X Y | key Escape | pause S | button NAME | show | quit");
			}
		}
	}

	static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same on every machine locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
		case "wait":
			Engine.Run(Number(words[1]));
			break;
		case "tap":
			Engine.Tap(Number(words[1]), Number(words[2]));
			break;
		case "key":
			Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			break;
		case "pause":
			// Unlike wait, pause and button each advance exactly one engine frame after their
			// action.
			Engine.Pause(Number(words[1]));
			Engine.Frame();
			break;
		case "button":
			Button(words[1]);
			Engine.Frame();
			break;
		case "show":
			Show();
			break;
		case "quit":
			Application.Quit();
			break;
		default:
			// An unknown command is reported with the same usage line as bad arguments.
			throw new FormatException();
		}
	}

	/// <summary>
	/// What the scene's own buttons call.
	/// </summary>
	static void Button(string name)
	{
		switch (name)
		{
		case "video":
			Scene.Ads.showRewardedVideo();
			break;
		case "offerwall1":
			Scene.Ads.showOfferWall1();
			break;
		case "offerwall2":
			Scene.Ads.showOfferWall2();
			break;
		case "offerwall3":
			Scene.Ads.showOfferWall3();
			break;
		case "exityes":
			Scene.Ads.exitYes();
			break;
		case "exitno":
			Scene.Ads.exitNo();
			break;
		case "wheel":
			// The panel is activated before InitWeelMode, in the same order as the scene's own
			// wheel button.
			Scene.WheelPanel.SetActive(true);
			Scene.Wheel.InitWeelMode();
			break;
		default:
			// Any other name ends in the usage line.
			throw new FormatException();
		}
	}

	static void Show()
	{
		foreach (string drawn in GUI.Drawn)
		{
			Console.WriteLine("  " + drawn);
		}
		// txtWaktu is looked up first because Text would throw NullReferenceException, which Main
		// does not catch, when no active object carries the tag.
		Console.WriteLine("coins " + Text("txtCoin") + ", diamonds " + Text("txtDiamond") + ", " + (GameObject.FindGameObjectWithTag("txtWaktu") != null ? Text("txtWaktu") : "no countdown"));
		ScoreManager score = ScoreManager.instance;
		Console.WriteLine("level " + score.Level.UI_Data.Text + ", score " + score.Score.UI_Data.Text);
		// Sorted by type name, so three coins of one type and one of another print as "A 3, B 1"
		// in name order, however the list is ordered.
		SortedDictionary<string, int> table = new SortedDictionary<string, int>();
		foreach (CoinBase coin in GameManager.instance.CoinsList)
		{
			string type = coin.cointType.ToString();
			// The first coin of a type starts its count at 1, and later ones add to it.
			table[type] = table.ContainsKey(type) ? table[type] + 1 : 1;
		}
		List<string> counts = new List<string>();
		foreach (KeyValuePair<string, int> entry in table)
		{
			counts.Add(entry.Key + " " + entry.Value);
		}
		Console.WriteLine("table: " + GameManager.instance.CoinsList.Count + " coins (" + string.Join(", ", counts) + ")");
	}

	static string Text(string tag)
	{
		// Finds only active objects. A missing tag or a missing Text component throws here.
		return GameObject.FindGameObjectWithTag(tag).GetComponent<UnityEngine.UI.Text>().text;
	}
}
