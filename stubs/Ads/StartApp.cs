// Stand-in for the StartApp service: plain, it prints what it shows. showAd shows the last loaded ad;
// a rewarded video is watched to the end and tells the video listener it completed.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum AdMode
		{
			FULLPAGE,
			REWARDED_VIDEO
		}

		public enum BannerType
		{
			AUTOMATIC
		}

		public enum BannerPosition
		{
			BOTTOM
		}

		public interface VideoListener
		{
			void onVideoCompleted();
		}

		static AdMode? loaded;
		static VideoListener videoListener;

		public static void init()
		{
		}

		public static void loadAd(AdMode mode)
		{
			loaded = mode;
		}

		public static void showAd()
		{
			if (loaded == null)
			{
				Console.WriteLine("[StartApp] no ad loaded");
				return;
			}
			AdMode mode = loaded.Value;
			loaded = null;
			Console.WriteLine("[StartApp] " + mode + " ad");
			if (mode == AdMode.REWARDED_VIDEO && videoListener != null)
			{
				videoListener.onVideoCompleted();
			}
		}

		public static void setVideoListener(VideoListener listener)
		{
			videoListener = listener;
		}

		public static void addBanner(BannerType type, BannerPosition position)
		{
			Console.WriteLine("[StartApp] banner at " + position);
		}

		public static void removeBanner(BannerPosition position)
		{
			Console.WriteLine("[StartApp] banner removed");
		}

		internal static void Reset()
		{
			loaded = null;
			videoListener = null;
		}
	}
}
