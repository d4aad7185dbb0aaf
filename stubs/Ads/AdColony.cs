// Stand-in for the AdColony service: plain, it prints what it shows. A video is there unless a test
// sets Available; a shown video is watched to the end and raises OnVideoFinished and OnV4VCResult.
using System;

public static class AdColony
{
	/// <summary>
	/// Set by a test: false when no video is there.
	/// </summary>
	public static bool Available = true;

	static bool configured;

	public static event Action<bool> OnVideoFinished;
	public static event Action<bool, string, int> OnV4VCResult;

	public static void Configure(string version, string appId, string[] zoneIds)
	{
		configured = true;
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return configured && Available;
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return configured && Available;
	}

	public static void ShowVideoAd(string zoneId)
	{
		Console.WriteLine("[AdColony] video " + zoneId);
		OnVideoFinished?.Invoke(true);
	}

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		Console.WriteLine("[AdColony] rewarded video " + zoneId);
		OnVideoFinished?.Invoke(true);
		OnV4VCResult?.Invoke(true, "Diamond", 1);
	}

	public static void OfferV4VC(bool postPopup, string zoneId)
	{
		ShowV4VC(postPopup, zoneId);
	}

	internal static void Reset()
	{
		Available = true;
		configured = false;
		OnVideoFinished = null;
		OnV4VCResult = null;
	}
}
