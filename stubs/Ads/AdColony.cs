// Stand-in for the AdColony service: plain, it prints what it shows. A video is there unless a test
// sets Available; a video is shown to the end unless a test sets Shown, and then raises
// OnVideoFinished and OnV4VCResult with whether it was.
using System;

public static class AdColony
{
	/// <summary>
	/// Set by a test: false when no video is there.
	/// </summary>
	public static bool Available = true;

	/// <summary>
	/// Set by a test: false when a video fails to show.
	/// </summary>
	public static bool Shown = true;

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
		OnVideoFinished?.Invoke(Shown);
	}

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		Console.WriteLine("[AdColony] rewarded video " + zoneId);
		OnVideoFinished?.Invoke(Shown);
		OnV4VCResult?.Invoke(Shown, "Diamond", 1);
	}

	public static void OfferV4VC(bool postPopup, string zoneId)
	{
		ShowV4VC(postPopup, zoneId);
	}

	internal static void Reset()
	{
		Available = true;
		Shown = true;
		configured = false;
		OnVideoFinished = null;
		OnV4VCResult = null;
	}
}
