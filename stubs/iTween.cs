// A small working replacement for iTween, the tween library the scripts animate with, which no
// registry serves: ValueTo with the keys time, from, to, onupdate and easetype, and the two eases
// the scripts use.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutSine
    }

    float m_From;
    float m_To;
    float m_Time;
    float m_StartTime;
    string m_OnUpdate;
    EaseType m_EaseType;

    /// <summary>
    /// Each frame sends onupdate the eased value between from and to, ending on to. A new ValueTo
    /// on an object takes the place of one still running there.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>();
        if (tween == null)
            tween = target.AddComponent<iTween>();
        tween.m_From = (float)args["from"];
        tween.m_To = (float)args["to"];
        tween.m_Time = (float)args["time"];
        tween.m_OnUpdate = (string)args["onupdate"];
        tween.m_EaseType = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.easeInOutSine;
        tween.m_StartTime = Time.time;
        tween.enabled = true;
    }

    void Update()
    {
        float elapsed = Time.time - m_StartTime;
        float value = m_To;
        if (elapsed < m_Time - Loop.Tolerance)
        {
            float t = elapsed / m_Time;
            if (m_EaseType == EaseType.easeInOutSine)
                t = (1 - (float)Math.Cos(Math.PI * t)) / 2;
            value = m_From + (m_To - m_From) * t;
        }
        else
        {
            enabled = false;
        }
        gameObject.SendMessage(m_OnUpdate, value);
    }
}
