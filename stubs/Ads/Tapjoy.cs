// Stand-in for the TapJoy service: plain, it prints the offer wall it shows.
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static bool IsConnected { get; private set; }

		public static void Connect(string sdkKey)
		{
			IsConnected = true;
		}

		public static void ShowOffers()
		{
			Console.WriteLine("[TapJoy] offer wall");
		}

		internal static void Reset()
		{
			IsConnected = false;
		}
	}
}
