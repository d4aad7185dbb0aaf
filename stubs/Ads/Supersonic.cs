// Stand-in for the Supersonic service: plain, it prints the offer wall it shows.
using System;

public static class Supersonic
{
	static bool initialized;

	public static void Init(string appKey, string userId)
	{
		initialized = true;
	}

	public static bool IsOfferwallAvailable()
	{
		return initialized;
	}

	public static void ShowOfferwall()
	{
		Console.WriteLine("[Supersonic] offer wall");
	}

	internal static void Reset()
	{
		initialized = false;
	}
}
