// Stand-in for the NativeX service: plain, it prints what it shows. FetchAd readies a placement, and
// ShowAd shows a readied one, uses it up and says whether it showed. The coins that the viewer earns
// in the next offer wall are set by a test (OfferReward); they are then pending, and the balance
// transfer is announced.
using System;
using System.Collections.Generic;

namespace NativeX.UnityPlugin
{
	public enum NativeXAdPlacement
	{
		PLAYERGENERATED,
		PAUSEMENU
	}

	public class NativeXAndroid
	{
		public NativeXAndroid(int appId, string publisherUserId)
		{
		}
	}

	public class NativeXReward
	{
		public double Amount;
	}

	public class NativeXAdInfo
	{
		public enum AdInfoState
		{
			OfferCompleted
		}
	}

	public static class NativeXHandler
	{
		public static event Action e_balanceTransfered;
		public static event Action<string, bool> e_adDismissed;

		internal static void BalanceTransfered()
		{
			e_balanceTransfered?.Invoke();
		}

		internal static void Reset()
		{
			e_balanceTransfered = null;
			e_adDismissed = null;
		}
	}

	public static class NativeXPlugin
	{
		/// <summary>
		/// Set by a test: the coins earned in the next offer wall shown.
		/// </summary>
		public static double OfferReward;

		static readonly HashSet<NativeXAdPlacement> ready = new HashSet<NativeXAdPlacement>();
		static readonly List<NativeXReward> rewards = new List<NativeXReward>();

		public static event Action SDKInitialized;
		public static event Action<string> AdFetched;
		public static event Action<string> NoAdAvailable;
		public static event Action<string> AdFetchFailed;

		public static void Initialize(NativeXAndroid android, object ios)
		{
			SDKInitialized?.Invoke();
		}

		public static void FetchAd(NativeXAdPlacement placement)
		{
			ready.Add(placement);
			AdFetched?.Invoke(placement.ToString());
		}

		public static bool ShowAd(NativeXAdPlacement placement, bool showLoadingIndicator)
		{
			if (!ready.Remove(placement))
			{
				return false;
			}
			Console.WriteLine("[NativeX] " + placement + " shown");
			if (OfferReward > 0)
			{
				rewards.Add(new NativeXReward { Amount = OfferReward });
				OfferReward = 0;
				NativeXHandler.BalanceTransfered();
			}
			return true;
		}

		public static bool IsRewardAvailable()
		{
			return rewards.Count > 0;
		}

		/// <summary>
		/// Hands over the pending rewards; they are then no longer pending.
		/// </summary>
		public static List<NativeXReward> GetRewards()
		{
			List<NativeXReward> pending = new List<NativeXReward>(rewards);
			rewards.Clear();
			return pending;
		}

		internal static void Reset()
		{
			OfferReward = 0;
			ready.Clear();
			rewards.Clear();
			SDKInitialized = null;
			AdFetched = null;
			NoAdAvailable = null;
			AdFetchFailed = null;
			NativeXHandler.Reset();
		}
	}
}
