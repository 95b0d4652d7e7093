/*
 * Sends one configured GameState to the shared event hub BRASANIA_GM.EM. The trigger can be a
 * click on a Button on the same object, the first Start, a timer of m_ChangeStateDelay seconds, or
 * a collider tagged "Player" entering or leaving this object's trigger. Start handles the first
 * activation. OnEnable repeats only the start and delay triggers on later re-enables, and
 * m_Started gates it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Broadcasts m_GameState through BRASANIA_GM.EM when the chosen trigger fires.
/// </summary>
public class BRASANIA_ChangeGameState : MonoBehaviour
{

    public enum ChangeTrigger
    {
        none,
        button,
        start,
        delay,
        ontriggerenter,
        ontriggerexit
    }
    public ChangeTrigger m_Trigger;
    public GameState m_GameState;
    public float m_ChangeStateDelay;
    /// <summary>
    /// Stays false until Start has run, so OnEnable does nothing on the first activation.
    /// </summary>
    bool m_Started;
    // Use this for initialization
    void Start()
    {
        // Unity runs OnEnable before Start: Start fires the start and delay triggers on the first
        // activation, and OnEnable on each later re-enable.
        m_Started = true;
        switch (m_Trigger)
        {
            case ChangeTrigger.none:
                break;
            case ChangeTrigger.button:
                // The listener is added here only; OnEnable's button case adds none, so
                // re-enabling never registers ChangeState twice. Without a Button on this object,
                // this trigger does nothing.
                Button btn = gameObject.GetComponent<Button>();
                if (btn != null)
                {
                    btn.onClick.AddListener(ChangeState);
                }
                break;
            case ChangeTrigger.start:
                ChangeState();
                break;
            case ChangeTrigger.delay:
                Debug.Log("Delayed changed to " + m_GameState + " after " + m_ChangeStateDelay);
                // Invoke finds ChangeState by its name string, so renaming that method silently
                // stops the delayed change.
                Invoke("ChangeState", m_ChangeStateDelay);
                break;
        }
    }

    void OnEnable()
    {
        if (!m_Started)
            return;
        switch (m_Trigger)
        {
            case ChangeTrigger.none:
                break;
            case ChangeTrigger.button:

                break;
            case ChangeTrigger.start:
                ChangeState();
                break;
            case ChangeTrigger.delay:
                Debug.Log("Delayed changed to " + m_GameState + " after " + m_ChangeStateDelay);
                Invoke("ChangeState", m_ChangeStateDelay);
                break;
        }
    }

    public void ChangeState()
    {
        Debug.Log("Change state to " + m_GameState);
        BRASANIA_GM.EM.Do_ChangeGameState(m_GameState);
    }


    void OnTriggerEnter(Collider _col)
    {
        if (m_Trigger == ChangeTrigger.ontriggerenter)
        {

            // This path calls the event hub directly rather than ChangeState, so the "Change
            // state" log line is not written.
            if (_col.tag.Equals("Player"))
            {
                BRASANIA_GM.EM.Do_ChangeGameState(m_GameState);
            }
        }
    }

    void OnTriggerExit(Collider _col)
    {
        if (m_Trigger == ChangeTrigger.ontriggerexit)
        {
            // A root object logs its own name in place of its parent's.
            Debug.Log((transform.parent != null ? transform.parent.name : name) + " exit " + _col.name);
            if (_col.tag.Equals("Player"))
            {
                BRASANIA_GM.EM.Do_ChangeGameState(m_GameState);
            }
        }
    }




}
