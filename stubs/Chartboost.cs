// A plain stand-in for the Chartboost ad network's SDK, which cannot be reached here: its ads are
// blank, shown at once, and never clicked.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string m_Name;

        CBLocation(string name)
        {
            m_Name = name;
        }

        public override string ToString()
        {
            return m_Name;
        }
    }

    public enum CBImpressionError
    {
        NoAdFound
    }

    // Clicks never happen here.
    public enum CBClickError
    {
    }

    public static class Chartboost
    {
        // What a blank rewarded video grants.
        const int BlankReward = 10;

        static readonly HashSet<string> s_Ready = new HashSet<string>();
        static bool s_AutoCache;

        // Clicks, and the failures of InPlay ads that are never shown, never happen here: those
        // events are declared only.
#pragma warning disable 67
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation> didDisplayInterstitial;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
        public static event Action<CBLocation> didDismissMoreApps;
        public static event Action<CBLocation> didCloseMoreApps;
        public static event Action<CBLocation> didClickMoreApps;
        public static event Action<CBLocation> didCacheMoreApps;
        public static event Func<CBLocation, bool> shouldDisplayMoreApps;
        public static event Action<CBLocation> didDisplayMoreApps;

        public static event Action<CBLocation, CBClickError> didFailToRecordClick;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didClickRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDisplayRewardedVideo;

        public static event Action<CBLocation> didCacheInPlay;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;

        public static event Action didPauseClickForConfirmation;
        public static event Action<CBLocation> willDisplayVideo;
#pragma warning restore 67

        /// <summary>
        /// This stub ignores the flag. In the real SDK it holds a click until the game confirms it,
        /// but no click ever happens here.
        /// </summary>
        public static void setShouldPauseClickForConfirmation(bool shouldPause)
        {
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            s_AutoCache = autoCacheAds;
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Cache("Interstitial", location, didCacheInterstitial);
        }

        public static void cacheInPlay(CBLocation location)
        {
            Cache("InPlay", location, didCacheInPlay);
        }

        public static void cacheMoreApps(CBLocation location)
        {
            Cache("MoreApps", location, didCacheMoreApps);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Cache("RewardedVideo", location, didCacheRewardedVideo);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return s_Ready.Contains("Interstitial" + location);
        }

        public static bool hasInPlay(CBLocation location)
        {
            return s_Ready.Contains("InPlay" + location);
        }

        public static bool hasMoreApps(CBLocation location)
        {
            return s_Ready.Contains("MoreApps" + location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return s_Ready.Contains("RewardedVideo" + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (Show("Interstitial", location, didFailToLoadInterstitial, shouldDisplayInterstitial))
            {
                Raise(didDisplayInterstitial, location);
                Close("Interstitial", location, didDismissInterstitial, didCloseInterstitial, didCacheInterstitial);
            }
        }

        public static void showMoreApps(CBLocation location)
        {
            if (Show("MoreApps", location, didFailToLoadMoreApps, shouldDisplayMoreApps))
            {
                Raise(didDisplayMoreApps, location);
                Close("MoreApps", location, didDismissMoreApps, didCloseMoreApps, didCacheMoreApps);
            }
        }

        /// <summary>
        /// Here the display, the completion with a fixed reward of 10, the dismiss and the close
        /// all fire inside this one call. The real SDK raises them later, while the user watches
        /// and then closes the video.
        /// </summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (Show("RewardedVideo", location, didFailToLoadRewardedVideo, shouldDisplayRewardedVideo))
            {
                Raise(willDisplayVideo, location);
                Raise(didDisplayRewardedVideo, location);
                if (didCompleteRewardedVideo != null)
                    didCompleteRewardedVideo(location, BlankReward);
                Close("RewardedVideo", location, didDismissRewardedVideo, didCloseRewardedVideo, didCacheRewardedVideo);
            }
        }

        /// <summary>
        /// In this stub an ad is ready as soon as it is asked for, and didCache fires inside the
        /// call. The real SDK fetches the ad over the network and reports the result later,
        /// failures included.
        /// </summary>
        static void Cache(string kind, CBLocation location, Action<CBLocation> didCache)
        {
            s_Ready.Add(kind + location);
            Raise(didCache, location);
        }

        /// <summary>
        /// Whether a ready ad is to be shown; it is used up when it is.
        /// </summary>
        static bool Show(string kind, CBLocation location, Action<CBLocation, CBImpressionError> didFail, Func<CBLocation, bool> shouldDisplay)
        {
            if (!s_Ready.Contains(kind + location))
            {
                if (didFail != null)
                    didFail(location, CBImpressionError.NoAdFound);
                return false;
            }
            if (shouldDisplay != null && !shouldDisplay(location))
                return false;
            s_Ready.Remove(kind + location);
            return true;
        }

        static void Close(string kind, CBLocation location, Action<CBLocation> didDismiss, Action<CBLocation> didClose, Action<CBLocation> didCache)
        {
            Raise(didDismiss, location);
            Raise(didClose, location);
            if (s_AutoCache)
                Cache(kind, location, didCache);
        }

        static void Raise(Action<CBLocation> handlers, CBLocation location)
        {
            if (handlers != null)
                handlers(location);
        }
    }
}
