// The start: it plays the host's part. It builds one scene of the game's real components, wired as
// the game wires them, runs its frames, presses its buttons and prints what happens.
using System;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

static class Program
{
    static void Main()
    {
        // The host is a phone.
        Application.platform = RuntimePlatform.Android;
        Application.isMobilePlatform = true;
        BRASANIA_GM.EM.OnChangedGameState += s => Console.WriteLine("[host] " + Time.time.ToString("0.00") + " s: state " + s);

        // The splash: an image that fades in and out, and changes to menu after a delay.
        GameObject splash = Inactive("Splash");
        Image splashImage = splash.AddComponent<Image>();
        BRASANIA_Fade fade = splash.AddComponent<BRASANIA_Fade>();
        fade.m_StartDelay = 0.5f;
        fade.m_FadeInTime = 0.5f;
        fade.m_WaitTime = 1;
        fade.m_FadeOutTime = 0.5f;
        BRASANIA_ChangeGameState toMenu = splash.AddComponent<BRASANIA_ChangeGameState>();
        toMenu.m_Trigger = BRASANIA_ChangeGameState.ChangeTrigger.delay;
        toMenu.m_GameState = GameState.menu;
        toMenu.m_ChangeStateDelay = 3;
        splash.SetActive(true);

        // The menu panel: on in menu alone, it slides in from the left.
        GameObject menu = Inactive("Menu");
        RectTransform panel = menu.AddComponent<RectTransform>();
        panel.anchoredPosition = new Vector2(-400, 0);
        BRASANIA_ToggleOnGameState toggle = menu.AddComponent<BRASANIA_ToggleOnGameState>();
        toggle.m_EnableGameStates = new[] { GameState.menu };
        toggle.m_DisableGameStates = new[] { GameState.excludeself };
        BRASANIA_UGUI_iTween slide = menu.AddComponent<BRASANIA_UGUI_iTween>();
        slide.m_Trigger = BRASANIA_UGUI_iTween.TweenTrigger.gamestate;
        slide.m_TweenProperty = BRASANIA_UGUI_iTween.TweenProperty.x;
        slide.m_GameStates = new[] { GameState.menu };
        slide.m_TargetPos = new Vector3(0, 0, 0);
        menu.SetActive(true);

        // The Play button changes to game.
        GameObject play = Inactive("Play");
        Button playButton = play.AddComponent<Button>();
        BRASANIA_ChangeGameState toGame = play.AddComponent<BRASANIA_ChangeGameState>();
        toGame.m_Trigger = BRASANIA_ChangeGameState.ChangeTrigger.button;
        toGame.m_GameState = GameState.game;
        play.SetActive(true);

        // The level loader: in game it loads the first level in place of this scene.
        GameObject loader = Inactive("Loader");
        BRASANIA_LoadLevel load = loader.AddComponent<BRASANIA_LoadLevel>();
        load.m_LoadTrigger = BRASANIA_LoadLevel.LoadTrigger.gamestate;
        load.m_GameState = GameState.game;
        load.m_LevelName = "Level1";
        load.m_Delay = 0.2f;
        loader.SetActive(true);

        // The ads, with a button that shows a rewarded video.
        GameObject ads = Inactive("Ads");
        brasania_Chartboost chartboost = ads.AddComponent<brasania_Chartboost>();
        Button videoButton = ads.AddComponent<Button>();
        videoButton.onClick.AddListener(chartboost.ShowRewardedVideo);
        ads.SetActive(true);

        // Rate, share and social, on the phone's services.
        NPSettings.Utility.RateMyApp.IsEnabled = true;
        GameObject phone = Inactive("Phone");
        brasania_NP_Rate rate = phone.AddComponent<brasania_NP_Rate>();
        brasania_NP_Sharing sharing = phone.AddComponent<brasania_NP_Sharing>();
        brasania_NP_Social social = phone.AddComponent<brasania_NP_Social>();
        social.m_LB = "best_levels";
        phone.SetActive(true);

        for (int i = 0; i < 8; i++)
        {
            Loop.Run(0.5f);
            Console.WriteLine("[host] " + Time.time.ToString("0.00") + " s: splash alpha " + splashImage.color.a.ToString("0.00") + ", menu " + (menu.activeSelf ? "on at x " + panel.anchoredPosition.x : "off"));
        }

        Console.WriteLine("[host] rewarded video ready: " + chartboost.hasRewardedVideo + "; press Watch video");
        videoButton.onClick.Invoke();
        Console.WriteLine("[host] currency " + PlayerData.CURRENCY);

        Console.WriteLine("[host] press Rate, Share, Share score, then report a score of 7 and level 1's achievement, and show both");
        rate.RateNow();
        sharing.ShareApp();
        sharing.ShareScore();
        social.UpdateLb(7);
        social.UnlockAchievement(1);
        social.ShowLB();
        social.ShowGoals();

        Console.WriteLine("[host] press Play");
        playButton.onClick.Invoke();
        Loop.Run(0.5f);
        Console.WriteLine("[host] level " + Application.loadedLevelName + " loaded; the menu " + (menu == null ? "went with the scene" : "is still there"));
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
