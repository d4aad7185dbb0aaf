// Stand-in for the Unity Ads service: plain, it prints what it shows. An ad is there and a shown
// video is watched to the end unless a test sets Ready or Result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>
		/// Set by a test: false when no ad is there.
		/// </summary>
		public static bool Ready = true;

		/// <summary>
		/// Set by a test: how the viewer leaves the video.
		/// </summary>
		public static ShowResult Result = ShowResult.Finished;

		static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return initialized && Ready;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("[Unity Ads] video " + placementId + ": " + Result);
			options.resultCallback(Result);
		}

		internal static void Reset()
		{
			Ready = true;
			Result = ShowResult.Finished;
			initialized = false;
		}
	}
}
