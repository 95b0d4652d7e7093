/*
 * Tests BRASANIA_LoadLevel's triggers and options by reading Application.loadedLevelName and the
 * stored game state as Loop.Run advances time. The cases cover the start trigger with a delay, the
 * gamestate trigger and how it stops once destroyed, swapping in the loading scene, and the state
 * change that follows a load.
 */
using UnityEngine;
using Xunit;

public class LoadLevelTests : SceneTest
{
    [Fact]
    public void StartTriggerLoadsAfterTheDelay()
    {
        Make<BRASANIA_LoadLevel>(l =>
        {
            l.m_Delay = 1;
            l.m_LevelName = "LevelAtStart";
        });
        Loop.Run(Frame);

        // With a delay of 1, the level is not loaded one second after the first frame but is
        // loaded one frame later, so the wait counts from Start.
        Loop.Run(1);
        Assert.NotEqual("LevelAtStart", Application.loadedLevelName);
        Loop.Run(Frame);
        Assert.Equal("LevelAtStart", Application.loadedLevelName);
    }

    [Fact]
    public void GameStateTriggerLoadsOnItsStateUntilDestroyed()
    {
        BRASANIA_LoadLevel loader = Make<BRASANIA_LoadLevel>(l =>
        {
            l.m_LoadTrigger = BRASANIA_LoadLevel.LoadTrigger.gamestate;
            l.m_GameState = GameState.game;
            l.m_LevelName = "LevelOnGame";
            l.m_Additive = true;
        });
        Loop.Run(Frame);

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);
        Loop.Run(0.1f);
        Assert.NotEqual("LevelOnGame", Application.loadedLevelName);
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.game);
        Loop.Run(0.1f);
        Assert.Equal("LevelOnGame", Application.loadedLevelName);

        // After the object is destroyed, a change to game must not load again; the renamed level
        // would appear if it did.
        loader.m_LevelName = "LevelAfterDestroy";
        Object.Destroy(loader.gameObject);
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.game);
        Loop.Run(0.1f);
        Assert.Equal("LevelOnGame", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingSceneTakesThePlaceOfANameButNotOfAnEmptyOne()
    {
        BRASANIA_LoadLevel named = Make<BRASANIA_LoadLevel>(l =>
        {
            l.m_LevelName = "LevelBehindLoading";
            l.m_UseLoadingScene = true;
            l.m_Additive = true;
        });
        BRASANIA_LoadLevel unnamed = Make<BRASANIA_LoadLevel>(l =>
        {
            l.m_UseLoadingScene = true;
            l.m_Additive = true;
        });
        Loop.Run(0.1f);

        // Both loaders use the loading scene, but only the named one has its field rewritten to
        // TR_LOADING; the empty name stays empty.
        Assert.Equal("TR_LOADING", Application.loadedLevelName);
        Assert.Equal("TR_LOADING", named.m_LevelName);
        Assert.Equal("", unnamed.m_LevelName);
    }

    [Fact]
    public void StateChangesASecondAfterAnAdditiveLoadOnly()
    {
        GameObject other = NewObject();
        other.SetActive(true);
        BRASANIA_LoadLevel additive = Make<BRASANIA_LoadLevel>(l =>
        {
            l.m_LevelName = "LevelAdded";
            l.m_Additive = true;
            l.m_ChangeStateWhenDone = true;
            l.m_EndGameState = GameState.game;
        });
        Loop.Run(0.1f);
        Assert.Equal("LevelAdded", Application.loadedLevelName);
        // After the additive load, the state is still splash at 0.9 seconds and game by 1.1, about
        // a second later. The other object survives an additive load.
        Loop.Run(0.8f);
        Assert.Equal(GameState.splash, BRASANIA_GM.GAMESTATE_CURRENT);
        Loop.Run(0.2f);
        Assert.Equal(GameState.game, BRASANIA_GM.GAMESTATE_CURRENT);
        Assert.True(other != null);

        BRASANIA_LoadLevel replacing = Make<BRASANIA_LoadLevel>(l =>
        {
            l.m_LevelName = "LevelReplacing";
            l.m_ChangeStateWhenDone = true;
            l.m_EndGameState = GameState.menu;
        });
        Loop.Run(0.1f);
        Assert.Equal("LevelReplacing", Application.loadedLevelName);
        // A non-additive load destroys the earlier objects, including this loader, so its end
        // state of menu never arrives and the state stays game.
        Assert.True(replacing == null && other == null);
        Loop.Run(1.2f);
        Assert.Equal(GameState.game, BRASANIA_GM.GAMESTATE_CURRENT);
    }
}
