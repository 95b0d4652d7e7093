/*
 * Loads a scene asynchronously, either at Start or when the global game state becomes m_GameState.
 * The coroutine waits m_Delay seconds and starts an additive or replacing load. It then checks
 * once per frame until the load is done. It can also wait one more second and broadcast
 * m_EndGameState. The gamestate trigger subscribes in Start and unsubscribes in OnDestroy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class BRASANIA_LoadLevel : MonoBehaviour
{
    public enum LoadTrigger
    {
        start,
        gamestate
    }

    public float m_Delay;
    public string m_LevelName;
    public bool m_UseLoadingScene;
    public LoadTrigger m_LoadTrigger;
    public GameState m_GameState;

    public Text m_txtFeedback;
    public bool m_Additive;
    public GameState m_EndGameState;
    public bool m_ChangeStateWhenDone;

    void Start()
    {
        switch (m_LoadTrigger)
        {
            case LoadTrigger.start:
                StartCoroutine(loadLevel());
                break;
            case LoadTrigger.gamestate:
                BRASANIA_GM.EM.OnChangedGameState += EM_OnChangedGameState;
                break;
        }
    }

    void OnDestroy()
    {
        BRASANIA_GM.EM.OnChangedGameState -= EM_OnChangedGameState;
    }

    void EM_OnChangedGameState(GameState _newState)
    {
        if (_newState == m_GameState)
        {
            // Each matching state change starts a new coroutine, so repeating the state starts
            // another load.
            StartCoroutine(loadLevel());
        }
    }

    IEnumerator loadLevel()
    {

        if (m_UseLoadingScene)
        {
            // A non-empty name is replaced by "TR_LOADING" and written back to the field, so every
            // later load from this component uses that name.
            if (!m_LevelName.Equals(string.Empty))
                m_LevelName = "TR_LOADING";
        }

        yield return new WaitForSeconds(m_Delay);

        AsyncOperation _async = null;

        if (m_Additive)
        {
            _async = Application.LoadLevelAdditiveAsync(m_LevelName);
        }
        else
        {
            _async = Application.LoadLevelAsync(m_LevelName);
        }

        while (!_async.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        
        if(m_ChangeStateWhenDone)
        {
            yield return new WaitForSeconds(1);
            BRASANIA_GM.EM.Do_ChangeGameState(m_EndGameState);
        }
    }
}
