/*
 * Fades the alpha of the Image on this object with iTween. Awake sets the starting alpha to
 * m_ForceAlphaStart, or disables the component if there is no Image. For the start trigger, Start
 * then runs a coroutine that waits, fades 0 to 1, holds, and fades 1 to 0. iTween reports each
 * step to onUpdate, which writes only the alpha.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BRASANIA_Fade : MonoBehaviour
{
    public enum Trigger
    {
        start,
        gamestate
    }

    #region IMAGE VARS
    public Trigger m_Trigger;
    public float m_StartDelay;
    public float m_FadeInTime;
    public float m_WaitTime;
    public float m_FadeOutTime;
    public float m_ForceAlphaStart;
    Image m_Image;
    Color m_StartColor;
    #endregion

    void Awake()
    {
        m_Image = GetComponent<Image>();
        if (m_Image == null)
        {
            Debug.Log("BRASANIA.FADE->IMAGE REQUIRED!");
            // A component disabled in Awake never gets Start, so the coroutine never reads a null
            // m_Image.
            enabled = false;
        }
        else
        {
            m_StartColor = m_Image.color;
            m_StartColor.a = m_ForceAlphaStart;
            m_Image.color = m_StartColor;
        }
    }
    void Start()
    {
        switch (m_Trigger)
        {
            case Trigger.start:
                StartCoroutine(startFade());
                break;
        }
    }

    IEnumerator startFade()
    {
        // ensure the the image is rendered
        if (m_Image.enabled == false)
        {
            m_Image.enabled = true;
        }

        // delay
        if (m_StartDelay > 0)
            yield return new WaitForSeconds(m_StartDelay);

        // fade in
        if (m_FadeInTime > 0)
        {
            // do fade in to 1
            doFade(m_FadeInTime, 0, 1);
            // doFade returns at once, so this wait makes the hold begin when the fade in ends. For
            // example, delay 1, fade in 0.5 and wait 2 start the fade out at 3.5 seconds.
            yield return new WaitForSeconds(m_FadeInTime);
        }

        // wait time
        if (m_WaitTime > 0)
        {
            yield return new WaitForSeconds(m_WaitTime);
        }

        // fade out
        if (m_FadeOutTime > 0)
            doFade(m_FadeOutTime, 1, 0);

    }

    void doFade(float _duration, float _from, float _to)
    {
        Hashtable _ht = new Hashtable();
        _ht.Add("time", _duration);
        // iTween calls onUpdate by this name string, so renaming that method breaks the fade.
        _ht.Add("onupdate", "onUpdate");
        _ht.Add("from", _from);
        _ht.Add("to", _to);

        iTween.ValueTo(gameObject, _ht);
    }

    void onUpdate(float _val)
    {
        Color _col = m_Image.color;
        _col.a = _val;
        m_Image.color = _col;
    }
}
