using System;
using System.Collections.Generic;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

// The scripts share static state (the state hub, PlayerPrefs, the SDK events): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean scene, builds its objects as the host does, and reads the log.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected const float Frame = 1 / 30f;

    readonly List<GameObject> m_Objects = new List<GameObject>();
    readonly StringWriter m_Log = new StringWriter();
    readonly TextWriter m_Out = Console.Out;

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        BRASANIA_GM.GAMESTATE_CURRENT = GameState.splash;
        Application.isEditor = false;
        Application.isMobilePlatform = false;
        // Use up the ads an earlier test left ready.
        Chartboost.setAutoCacheAds(false);
        Chartboost.showInterstitial(CBLocation.Default);
        Chartboost.showMoreApps(CBLocation.Default);
        Chartboost.showRewardedVideo(CBLocation.Default);
        Console.SetOut(m_Log);
    }

    protected string Log
    {
        get { return m_Log.ToString(); }
    }

    /// <summary>
    /// An inactive object: the test adds its components, sets their fields, then activates it.
    /// </summary>
    protected GameObject NewObject(string name = "test")
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        m_Objects.Add(go);
        return go;
    }

    protected T Make<T>(Action<T> setup = null) where T : MonoBehaviour, new()
    {
        GameObject go = NewObject();
        T component = go.AddComponent<T>();
        if (setup != null)
            setup(component);
        go.SetActive(true);
        return component;
    }

    public void Dispose()
    {
        m_Objects.ForEach(UnityEngine.Object.Destroy);
        Console.SetOut(m_Out);
    }
}
