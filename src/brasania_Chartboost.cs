using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component that caches Chartboost ads at CBLocation.Default, polls which ones are ready on
/// mobile, and grants currency when a rewarded video completes.
/// </summary>
public class brasania_Chartboost: MonoBehaviour
{

    private static brasania_Chartboost m_instance;
    public static brasania_Chartboost Instance
    {
        get { return m_instance; }
    }
    void Awake()
    {
        Debug.Log("CB -> Awake");
        // Every Awake overwrites the static, so with two instances the one that wakes last becomes
        // Instance. It stays null until an Awake has run.
        m_instance = this;
        Chartboost.setShouldPauseClickForConfirmation(false); // set it to true when you have your UI for confirmation in place - see integration doc

        // The cache calls in Start prime the first load of each ad type, and auto caching is left
        // to refill them afterwards.
        Chartboost.setAutoCacheAds(true);

    }

    void HandleOnChangeGameState(GameState _state)
    {

    }
    void Start()
    {

        Debug.Log("CB -> Start");
        // All four ad types are cached at CBLocation.Default, the only location this class shows
        // or polls.
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheInPlay(CBLocation.Default);
        Chartboost.cacheMoreApps(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);


    }
    /// <summary>
    /// This list must match OnDisable handler for handler. A handler left out there stays attached
    /// to the static Chartboost events after this object is disabled, and it runs twice after a
    /// re-enable.
    /// </summary>
    void OnEnable()
    {

        Debug.Log("CB -> OnEnable");

        // Listen to all impression-related events
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;

        // Listen to all impression-related events
        Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps += didDismissMoreApps;
        Chartboost.didCloseMoreApps += didCloseMoreApps;
        Chartboost.didClickMoreApps += didClickMoreApps;
        Chartboost.didCacheMoreApps += didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps += didDisplayMoreApps;

        // Click-related event
        Chartboost.didFailToRecordClick += didFailToRecordClick;

        // Rewarded Video-related events
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;

        // Listen to all InPlay-related events
        Chartboost.didCacheInPlay += didCacheInPlay;
        Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;

        // Listen to all the api events
        Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
        Chartboost.willDisplayVideo += willDisplayVideo;
    }

    void OnDisable()
    {
        Debug.Log("CB -> OnDisable");
        // Stop listening to all impression-related events
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;

        // Stop listening to all impression-related events
        Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps -= didDismissMoreApps;
        Chartboost.didCloseMoreApps -= didCloseMoreApps;
        Chartboost.didClickMoreApps -= didClickMoreApps;
        Chartboost.didCacheMoreApps -= didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps -= didDisplayMoreApps;

        // Click-related event
        Chartboost.didFailToRecordClick -= didFailToRecordClick;

        // Rewarded Video-related events
        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;

        // Stop listening to all InPlay-related events
        Chartboost.didCacheInPlay -= didCacheInPlay;
        Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;

        // Stop listening to all the api events
        Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
        Chartboost.willDisplayVideo -= willDisplayVideo;
    }

    /// <summary>
    /// These flags change only in Update and only on mobile, so in the editor they stay false.
    /// hasRewardedVideo is public so other scripts can read it.
    /// </summary>
    private bool hasInterstitial = false;
    private bool hasMoreApps = false;
    [HideInInspector]
    public bool hasRewardedVideo = false;
    private bool hasInPlay = false;

    /// <summary>
    /// The refresh is counted in frames, not seconds, and fires on the 31st frame because the test
    /// is &gt; 30. At 30 fps that is about once a second; at 60 fps it is about twice a second.
    /// </summary>
    private int frameCount = 0;

    public PlayerData m_PD;

    void Update()
    {
        if (!Application.isMobilePlatform)
            return;
        frameCount++;

        // polling calls from Chartboost every second (~30 frames)
        if (frameCount > 30)
        {
            hasInterstitial = Chartboost.hasInterstitial(CBLocation.Default);
            hasMoreApps = Chartboost.hasMoreApps(CBLocation.Default);
            hasRewardedVideo = Chartboost.hasRewardedVideo(CBLocation.Default);
            hasInPlay = Chartboost.hasInPlay(CBLocation.Default);
            frameCount = 0;
        }
    }

    public void MoreApps()
    {
        Chartboost.showMoreApps(CBLocation.Default);
    }

    public void ShowRewardedVideo()
    {
        // This logs the live SDK answer, not the polled hasRewardedVideo flag.
        Debug.Log("CB HAS REWARD " + Chartboost.hasRewardedVideo(CBLocation.Default));

        // The editor has no ad to show, so the completion callback is called directly. The 25 only
        // appears in the log, because the grant amount is fixed in didCompleteRewardedVideo.
        if(Application.isEditor)
        {
            didCompleteRewardedVideo(CBLocation.Default, 25);
            return;
        }

        Chartboost.showRewardedVideo(CBLocation.Default);

        

    }

    #region Internal methods

    public void ShowInterstitial()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }




    private void AddLog(string text)
    {
        Debug.Log(text);
    }

    #endregion

    #region Chartboost Delegate Methods

    // Called when the Chartboost interstitial has failed to load
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        AddLog(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }

    // Called when the user dismisses an interstitial.
    void didDismissInterstitial(CBLocation location)
    {
        AddLog("didDismissInterstitial: " + location);
    }

    // Called when the user dismisses an interstitial.
    // Equivalent to didDismissInterstitial
    void didCloseInterstitial(CBLocation location)
    {
        AddLog("didCloseInterstitial: " + location);
    }

    // Called when the user clicks on the interstitial - in case of success
    void didClickInterstitial(CBLocation location)
    {
        AddLog("didClickInterstitial: " + location);
    }

    // Called when an interstitial has been successfully loaded and cached on device.
    void didCacheInterstitial(CBLocation location)
    {
        AddLog("didCacheInterstitial: " + location);
    }

    // Called before an interstitial is shown.
    bool shouldDisplayInterstitial(CBLocation location)
    {
        // If this returns false, the SDK drops the impression. Nothing in this class assigns
        // showInterstitial, so it stays true.
        return showInterstitial;
    }

    // Called after an interstitial has been displayed on the screen.
    void didDisplayInterstitial(CBLocation location)
    {
        AddLog("didDisplayInterstitial: " + location);
    }

   

    // Called when the MoreApps failed to load
    void didFailToLoadMoreApps(CBLocation location, CBImpressionError error)
    {
        AddLog(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
    }

    // Called when the user dismisses an MoreApps view.
    void didDismissMoreApps(CBLocation location)
    {
        AddLog(string.Format("didDismissMoreApps at location: {0}", location));
    }

    // Called when the user dismisses an MoreApps view.
    // Equivalent to didDismissMoreApps
    void didCloseMoreApps(CBLocation location)
    {
        AddLog(string.Format("didCloseMoreApps at location: {0}", location));
    }

    // Called when the user clicks on a MoreApps, in case of success
    void didClickMoreApps(CBLocation location)
    {
        AddLog(string.Format("didClickMoreApps at location: {0}", location));
    }

    // Called when an MoreApps has been successfully loaded and cached on device.
    void didCacheMoreApps(CBLocation location)
    {
        AddLog(string.Format("didCacheMoreApps at location: {0}", location));
    }

    // Called before an MoreApps is shown.
    bool shouldDisplayMoreApps(CBLocation location)
    {
        AddLog(string.Format("shouldDisplayMoreApps at location: {0}: {1}", location, showMoreApps));
        return showMoreApps;
    }

    // Called after an moreApps has been displayed on the screen.
    void didDisplayMoreApps(CBLocation location)
    {
        AddLog("didDisplayMoreApps: " + location);
    }

    // Called when a click could not be recorded.
    void didFailToRecordClick(CBLocation location, CBClickError error)
    {
        AddLog(string.Format("didFailToRecordClick: {0} at location: {1}", error, location));
    }


    // Called when the Chartboost rewarded video has failed to load
    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        AddLog(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }

    // Called when the user dismisses a rewarded video.
    void didDismissRewardedVideo(CBLocation location)
    {
        AddLog("didDismissRewardedVideo: " + location);
    }

    // Called when the user dismisses a rewarded video.
    // Equivalent to didDismissRewardedVideo
    void didCloseRewardedVideo(CBLocation location)
    {
        AddLog("CB -> didCloseRewardedVideo: " + location);
    }

    // Called when the user clicks on the rewarded video - in case of success
    void didClickRewardedVideo(CBLocation location)
    {
        AddLog("CB -> didClickRewardedVideo: " + location);
    }

    // Called when a rewarded video has been successfully loaded and cached on device.
    void didCacheRewardedVideo(CBLocation location)
    {
        AddLog("CB -> didCacheRewardedVideo: " + location);
    }

    // Called before a rewarded video is shown.
    bool shouldDisplayRewardedVideo(CBLocation location)
    {
        AddLog("CB -> shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
        return showRewardedVideo;
    }


    // Called after video has finished.
    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        AddLog(string.Format("CB -> didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
        // The reward reported by the SDK is ignored, and every completed video adds exactly 100.
        PlayerData.AddCurrency(100);
    }

    // Called after a rewarded video has been displayed on the screen.
    void didDisplayRewardedVideo(CBLocation location)
    {
        AddLog("didDisplayRewardedVideo: " + location);
    }


    // Called when an inPlay has been successfully loaded and cached on device.
    void didCacheInPlay(CBLocation location)
    {
        AddLog("didCacheInPlay called: " + location);
    }

    // Called when the Chartboost InPlay has failed to load.
    void didFailToLoadInPlay(CBLocation location, CBImpressionError error)
    {
        AddLog(string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));
    }


    // This is used to confirm an app install or a video play
    void didPauseClickForConfirmation()
    {
        AddLog("didPauseClickForConfirmation called");
    }

    void willDisplayVideo(CBLocation location)
    {
        AddLog("willDisplayVideo: " + location);
    }

    #endregion





    /// <summary>
    /// These are read by the shouldDisplay* callbacks; setting one to false suppresses that ad type
    /// when the SDK asks.
    /// </summary>
    private bool showInterstitial = true;
    private bool showMoreApps = true;
    private bool showRewardedVideo = true;
}
