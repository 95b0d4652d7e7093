/*
 * Holds game-wide static state: the current level index, a hint counter and the current GameState.
 * The nested EM class is a static event hub: any script calls Do_ChangeGameState, and every
 * subscriber to OnChangedGameState receives the new state. The nested PP class wraps PlayerPrefs
 * reads and writes for three integers and returns a default when a key was never saved. Because
 * everything is static, the fields last for the app's lifetime across scene loads, while PP values
 * last across sessions.
 */
using UnityEngine;

public class BRASANIA_GM
{
    #region properties

    #endregion

    #region eventmanager

    public static int CURRENT_LEVEL_IDX = 0;
    
    public static int HINTS_ADDED = 0;
    /// <summary>
    /// Components that read this in Awake see splash until the first Do_ChangeGameState call.
    /// </summary>
    public static GameState GAMESTATE_CURRENT = GameState.splash;

    public class EM
    {

        public delegate void ChangeGameState(GameState _newState);
        /// <summary>
        /// The event is static, so subscribers must unsubscribe in OnDestroy, or the event keeps
        /// calling handlers of destroyed components.
        /// </summary>
        public static event ChangeGameState OnChangedGameState;
        /// <summary>
        /// GAMESTATE_CURRENT is updated before the listeners run, so a state changed inside a
        /// callback is the one kept. With no listeners, only the stored state changes.
        /// </summary>
        public static void Do_ChangeGameState(GameState _newState)
        {
            Debug.Log("New State " + _newState);

            BRASANIA_GM.GAMESTATE_CURRENT = _newState;

            if (OnChangedGameState != null)
                OnChangedGameState(_newState);
        }
    }

    #endregion

    public class PP
    {
        //contains player preferences variables

        #region player preferences

        static string PPKey_LevelIdx = "lvlidx";
        static string PPKey_HAS_PRO = "1d222c2146fdb3eea4fd9452cb1ab108";
        static string PPKey_Hints = "742b80d54800af34afcf813290157c39";

        public static int BESTLEVELIDX
        {
            get
            {
                if (PlayerPrefs.HasKey(PPKey_LevelIdx))
                    return PlayerPrefs.GetInt(PPKey_LevelIdx);
                // Returns 0 when no best level has been saved.
                return 0;
            }
            set
            {
                PlayerPrefs.SetInt(PPKey_LevelIdx, value);
            }
        }

        public static int HASPRO
        {
            get
            {

                if (PlayerPrefs.HasKey(PPKey_HAS_PRO))
                    return PlayerPrefs.GetInt(PPKey_HAS_PRO);
                return 0;
            }
            set
            {
                PlayerPrefs.SetInt(PPKey_HAS_PRO, value);
            }
        }

        public static int HINTS
        {
            get
            {
                if (PlayerPrefs.HasKey(PPKey_Hints))
                    return PlayerPrefs.GetInt(PPKey_Hints);

                // Returns 5 until the first write; after that the saved value is used, including
                // 0.
                return 5;
            }
            set
            {
                PlayerPrefs.SetInt(PPKey_Hints, value);
            }
        }

        #endregion
    }
}
