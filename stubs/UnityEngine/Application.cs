// Stand-in for the engine's Application, Screen, Time, Input and Debug: game time follows the
// host's frames, input is what the host sets, and Debug prints to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Russian,
		Unknown
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		/// <summary>
		/// Outside the checkout by default; a test points it elsewhere.
		/// </summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "CoinPusher");

		/// <summary>
		/// The folder that ships LocalBase.xml, copied beside the program that runs the game.
		/// </summary>
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		/// <summary>
		/// Read from LANG, as a phone's settings would give it.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				if (lang.StartsWith("en"))
				{
					return SystemLanguage.English;
				}
				return lang.StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// Every object gets OnDisable, and the host stops its loop.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[app] quit");
			Engine.Unload();
			Engine.HasQuit = true;
		}
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
		public static int sleepTimeout;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		/// <summary>
		/// Pixels, origin bottom left, as the host last set it.
		/// </summary>
		public static Vector3 mousePosition;
		internal static bool mouseDown;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch[] touches { get { return new Touch[0]; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		/// <summary>
		/// The host's mouse is held only in the frame it goes down.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		internal static void Clear()
		{
			mouseDown = false;
			keysDown.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
