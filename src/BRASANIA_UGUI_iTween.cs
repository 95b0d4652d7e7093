/*
 * Slides a UI element's anchored x or y with iTween, between its starting position and
 * m_TargetPos. Awake caches the RectTransform and the start position. For the gamestate trigger,
 * Awake also subscribes to EM. On each state change, the element tweens forward to m_TargetPos if
 * the state is in m_GameStates, otherwise back to the start. Start applies the current global
 * state once for every trigger, and the start trigger then also tweens forward. iTween passes each
 * value to onUpdate, which writes only the chosen axis.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BRASANIA_UGUI_iTween : MonoBehaviour
{
    #region PUBLIC INSPECTOR

    public TweenProperty m_TweenProperty;
    public iTween.EaseType m_EaseType;
    public TweenTrigger m_Trigger;
    public GameState[] m_GameStates;
    public Vector3 m_TargetPos;
    public float m_Duration = 0.25f;
    #endregion
    #region PRIVATES
    RectTransform m_RectTrans;
    /// <summary>
    /// Captured in Awake before any tween runs, so reverse tweens return to the layout position.
    /// </summary>
    Vector2 m_StartPos;
    #endregion
    void Awake()
    {
        m_RectTrans = gameObject.GetComponent<RectTransform>();
        // Returning here skips the subscription, and a disabled component gets no Start either.
        if (m_RectTrans == null)
        {
            enabled = false;
            return;
        }
        if (m_Trigger == TweenTrigger.gamestate)
        {
            BRASANIA_GM.EM.OnChangedGameState += EM_OnChangedGameState;
        }
        m_StartPos = m_RectTrans.anchoredPosition;
    }

    void OnDestroy()
    {
        BRASANIA_GM.EM.OnChangedGameState -= EM_OnChangedGameState;
    }


    void EM_OnChangedGameState(GameState _newState)
    {

        for (int i = 0; i < m_GameStates.Length; i++)
        {
            if (m_GameStates[i] == _newState)
            {
                doForwardTween();
                return;
            }
        }

        doReverseTween();
    }

    // Use this for initialization
    void Start()
    {
        // Runs for every trigger type, so even with trigger none the element moves once toward the
        // end that matches the current state.
        EM_OnChangedGameState(BRASANIA_GM.GAMESTATE_CURRENT);
        switch (m_Trigger)
        {
            case TweenTrigger.start:
                doForwardTween();
                break;
            case TweenTrigger.gamestate:
            case TweenTrigger.none:
                break;
        }




    }

    /// <summary>
    /// do forward tween
    /// </summary>
    void doForwardTween()
    {
        Hashtable _ht = new Hashtable();
        _ht.Add("time", m_Duration);
        // iTween calls onUpdate by this name, so renaming that method stops the movement.
        _ht.Add( "onupdate","onUpdate");
        
        // Only the forward tween sets an ease type; doReverseTween passes none.
        _ht.Add("easetype", m_EaseType);

        switch (m_TweenProperty)
        {
            // Only x and y add a from/to range; none, opacity and scale add nothing, and position
            // has no case.
            case TweenProperty.none:
                break;
            case TweenProperty.opacity:
                break;
            case TweenProperty.scale:
                break;
            case TweenProperty.x:
                // from is the current position rather than the start. If the element is at x=50
                // when a reverse tween to start x=0 begins, it goes from 50 to 0.
                _ht.Add("from", m_RectTrans.anchoredPosition.x);
                _ht.Add("to", m_TargetPos.x);
                break;
            case TweenProperty.y:
                _ht.Add("from", m_RectTrans.anchoredPosition.y);
                _ht.Add("to", m_TargetPos.y);
                break;
        }

        iTween.ValueTo(gameObject, _ht);
    }
    /// <summary>
    /// Do the reverse tween
    /// </summary>
    void doReverseTween()
    {
        Hashtable _ht = new Hashtable();
        _ht.Add("time", m_Duration);
        _ht.Add("onupdate", "onUpdate");
        switch (m_TweenProperty)
        {
            case TweenProperty.none:
                break;
            case TweenProperty.opacity:
                break;
            case TweenProperty.scale:
                break;
            case TweenProperty.x:
                // Like the forward tween, this starts from wherever the element is now.
                _ht.Add("from", m_RectTrans.anchoredPosition.x);
                _ht.Add("to", m_StartPos.x);
                break;
            case TweenProperty.y:
                _ht.Add("from", m_RectTrans.anchoredPosition.y);
                _ht.Add("to", m_StartPos.y);
                break;
        }

        iTween.ValueTo(gameObject, _ht);
    }

    #region iTween call back methods

    void onUpdate(float _value)
    {
        Vector2 _pos = m_RectTrans.anchoredPosition;
        // For properties other than x and y, _pos is written back unchanged.
        switch (m_TweenProperty)
        {
            case TweenProperty.x:
                _pos.x = _value;
                break;
            case TweenProperty.y:
                _pos.y = _value;
                break;
        }
        m_RectTrans.anchoredPosition = _pos;
    }

    #endregion


    #region enumerators

    public enum TweenProperty
    {
        none,
        x,
        y,
        scale,  
        opacity,
        position
    }
    /// <summary>
    /// gamestate is the only value that subscribes to EM, in Awake.
    /// </summary>
    public enum TweenTrigger
    {
        none,
        start,
        gamestate
    }
    #endregion
}
