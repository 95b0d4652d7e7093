/*
 * Activates or deactivates a target GameObject, which defaults to this object, according to the
 * list that holds the new game state. It subscribes in Awake and at once applies
 * GAMESTATE_CURRENT.
 */
using UnityEngine;

public class BRASANIA_ToggleOnGameState : MonoBehaviour
{

    #region public or inspector vars
    public GameState[] m_EnableGameStates;
    public GameState[] m_DisableGameStates;
    public GameObject m_Target;
    #endregion
    void Awake()
    {
        // The subscription is made in Awake, not OnEnable, so the handler keeps receiving states
        // while the target is inactive and can reactivate it.
        BRASANIA_GM.EM.OnChangedGameState += EM_OnChangedGameState;
        if (m_Target == null)
        {
            m_Target = gameObject;
        }
        EM_OnChangedGameState(BRASANIA_GM.GAMESTATE_CURRENT);
    }

    void OnDestroy()
    {
        BRASANIA_GM.EM.OnChangedGameState -= EM_OnChangedGameState;
    }


    void EM_OnChangedGameState(GameState _newState)
    {
        if (m_Target == null)
            return;
        // The enable list is checked first, so a state in both lists enables the target.
        for (int i = 0; i < m_EnableGameStates.Length; i++)
        {
            if (m_EnableGameStates[i] == _newState)
            {
                m_Target.SetActive(true);
                return;
            }
        }

        // excludeself rule: with enable {menu} and disable {excludeself}, any state but menu
        // deactivates the target. Otherwise, a state in neither list leaves it unchanged.
        if (m_DisableGameStates.Length == 1)
        {
            if (
                m_DisableGameStates[0] == GameState.excludeself &&
                m_EnableGameStates.Length == 1 &&
                m_EnableGameStates[0] != _newState)
            {
                m_Target.SetActive(false);
            }
        }
        for (int i = 0; i < m_DisableGameStates.Length; i++)
        {
            
            if (m_DisableGameStates[i] == _newState)
            {
                m_Target.SetActive(false);
                return;
            }
        }
    }



}
