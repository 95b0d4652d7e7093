/*
 * Tests the BRASANIA_GM state hub and the components that follow it. This covers
 * Do_ChangeGameState, the change-state triggers (start, button, delay, trigger enter and exit),
 * the preference properties, and the toggle that turns a target on or off by state. SceneTest
 * resets GAMESTATE_CURRENT to splash, so each test starts there and checks either the stored state
 * or a target's activeSelf after changes.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HubTests : SceneTest
{
    [Fact]
    public void ChangeGameStateStoresTheStateThenTellsListeners()
    {
        List<string> heard = new List<string>();
        // The listener records the current state at the moment it is called, so the expected "menu
        // stored menu" shows the state is stored before listeners run.
        BRASANIA_GM.EM.ChangeGameState listener = s => heard.Add(s + " stored " + BRASANIA_GM.GAMESTATE_CURRENT);
        BRASANIA_GM.EM.OnChangedGameState += listener;
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);
        // Removed so the handler does not stay on the static event after the test.
        BRASANIA_GM.EM.OnChangedGameState -= listener;

        Assert.Equal(new[] { "menu stored menu" }, heard);
        Assert.Equal(GameState.menu, BRASANIA_GM.GAMESTATE_CURRENT);
    }

    [Fact]
    public void StateChangedByAListenerIsTheOneKept()
    {
        // A start trigger to game, shown once and hidden; a toggle shows it again in menu.
        BRASANIA_ChangeGameState change = Make<BRASANIA_ChangeGameState>(c =>
        {
            c.m_Trigger = BRASANIA_ChangeGameState.ChangeTrigger.start;
            c.m_GameState = GameState.game;
        });
        Loop.Run(Frame);
        // The start trigger has already moved the state to game and its object is now hidden; the
        // toggle reactivates that object on menu. The expected result of game means the state set
        // by the reactivated component during the menu change is the one kept.
        change.gameObject.SetActive(false);
        Make<BRASANIA_ToggleOnGameState>(t =>
        {
            t.m_EnableGameStates = new[] { GameState.menu };
            t.m_DisableGameStates = new GameState[0];
            t.m_Target = change.gameObject;
        });

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);

        Assert.Equal(GameState.game, BRASANIA_GM.GAMESTATE_CURRENT);
    }

    [Fact]
    public void PreferencesReadTheirDefaultsUntilWritten()
    {
        // PlayerPrefs was cleared by SceneTest, so the expected defaults are 0, 0 and 5.
        Assert.Equal(new[] { 0, 0, 5 }, new[] { BRASANIA_GM.PP.BESTLEVELIDX, BRASANIA_GM.PP.HASPRO, BRASANIA_GM.PP.HINTS });

        BRASANIA_GM.PP.BESTLEVELIDX = 3;
        BRASANIA_GM.PP.HASPRO = 1;
        BRASANIA_GM.PP.HINTS = 0;

        Assert.Equal(new[] { 3, 1, 0 }, new[] { BRASANIA_GM.PP.BESTLEVELIDX, BRASANIA_GM.PP.HASPRO, BRASANIA_GM.PP.HINTS });
    }

    [Fact]
    public void ButtonPressChangesState()
    {
        GameObject go = NewObject();
        Button button = go.AddComponent<Button>();
        BRASANIA_ChangeGameState change = go.AddComponent<BRASANIA_ChangeGameState>();
        change.m_Trigger = BRASANIA_ChangeGameState.ChangeTrigger.button;
        change.m_GameState = GameState.game;
        go.SetActive(true);
        // Running 0.1 seconds of frames without a click leaves the state at splash.
        Loop.Run(0.1f);
        Assert.Equal(GameState.splash, BRASANIA_GM.GAMESTATE_CURRENT);

        button.onClick.Invoke();

        Assert.Equal(GameState.game, BRASANIA_GM.GAMESTATE_CURRENT);
    }

    [Fact]
    public void DelayTriggerChangesStateAfterTheDelay()
    {
        Make<BRASANIA_ChangeGameState>(c =>
        {
            c.m_Trigger = BRASANIA_ChangeGameState.ChangeTrigger.delay;
            c.m_GameState = GameState.menu;
            c.m_ChangeStateDelay = 2;
        });

        // With a delay of 2, the state is still splash at 1.9 seconds and menu at 2.1, and the log
        // line appears once, so the change does not repeat.
        Loop.Run(1.9f);
        Assert.Equal(GameState.splash, BRASANIA_GM.GAMESTATE_CURRENT);
        Loop.Run(0.2f);
        Assert.Equal(GameState.menu, BRASANIA_GM.GAMESTATE_CURRENT);
        Assert.Single(Regex.Matches(Log, "Change state to menu"));
    }

    [Fact]
    public void TriggerEnterAndExitChangeStateForThePlayerOnly()
    {
        BRASANIA_ChangeGameState change = Make<BRASANIA_ChangeGameState>(c =>
        {
            c.m_Trigger = BRASANIA_ChangeGameState.ChangeTrigger.ontriggerenter;
            c.m_GameState = GameState.game;
        });
        Collider other = NewObject().AddComponent<Collider>();
        Collider player = NewObject().AddComponent<Collider>();
        player.tag = "Player";

        // Only the collider tagged Player is expected to change the state.
        change.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.Equal(GameState.splash, BRASANIA_GM.GAMESTATE_CURRENT);
        change.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Equal(GameState.game, BRASANIA_GM.GAMESTATE_CURRENT);

        // On an object with no parent.
        change.m_Trigger = BRASANIA_ChangeGameState.ChangeTrigger.ontriggerexit;
        // Changing the trigger and target state on the live component is enough for the exit
        // message to be handled with the new settings.
        change.m_GameState = GameState.menu;
        change.gameObject.SendMessage("OnTriggerExit", player);
        Assert.Equal(GameState.menu, BRASANIA_GM.GAMESTATE_CURRENT);
    }

    [Fact]
    public void ToggleFollowsItsEnableAndDisableLists()
    {
        GameObject target = NewObject("target");
        target.SetActive(true);
        Make<BRASANIA_ToggleOnGameState>(t =>
        {
            t.m_EnableGameStates = new[] { GameState.menu };
            t.m_DisableGameStates = new[] { GameState.game };
            t.m_Target = target;
        });
        // Right after activation, with splash in neither list, the target keeps its current active
        // state.
        Assert.True(target.activeSelf);

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.game);
        Assert.False(target.activeSelf);
        // Splash after game leaves the target off, and splash after menu leaves it on: a state in
        // neither list changes nothing.
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.splash);
        Assert.False(target.activeSelf);
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);
        Assert.True(target.activeSelf);
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.splash);
        Assert.True(target.activeSelf);
    }

    [Fact]
    public void ToggleWithExcludeselfIsOffInEveryStateButItsOwn()
    {
        BRASANIA_ToggleOnGameState toggle = Make<BRASANIA_ToggleOnGameState>(t =>
        {
            t.m_EnableGameStates = new[] { GameState.menu };
            // Putting excludeself in the disable list turns the toggle's own object off at
            // activation and in every state except menu, here game.
            t.m_DisableGameStates = new[] { GameState.excludeself };
        });
        GameObject self = toggle.gameObject;
        Assert.False(self.activeSelf);

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);
        Assert.True(self.activeSelf);
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.game);
        Assert.False(self.activeSelf);
    }
}
