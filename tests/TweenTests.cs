/*
 * Tests the fade and UI slide components against the iTween stub and the frame loop, reading image
 * alpha and anchoredPosition at set times. The slide tests share a panel helper that slides x to
 * 200 over 0.5 seconds in menu and back to its start in other states.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests : SceneTest
{
    [Fact]
    public void FadeHoldsThenFadesInHoldsAndFadesOut()
    {
        GameObject go = NewObject();
        Image image = go.AddComponent<Image>();
        BRASANIA_Fade fade = go.AddComponent<BRASANIA_Fade>();
        fade.m_StartDelay = 1;
        fade.m_FadeInTime = 0.5f;
        fade.m_WaitTime = 2;
        fade.m_FadeOutTime = 0.5f;
        fade.m_ForceAlphaStart = 0.3f;
        go.SetActive(true);
        // ForceAlphaStart sets the alpha when the object is activated, before any frame has run.
        Assert.Equal(0.3f, image.color.a);

        // Start runs at the first frame: the times below count from there.
        Loop.Run(Frame);
        // After the 1 second delay alpha is still 0.3; 0.2 seconds into the 0.5 second fade-in it
        // is partway; at 0.5 it is 1; it holds for 2 seconds, then reaches 0 after the 0.5 second
        // fade-out.
        Loop.Run(1);
        Assert.Equal(0.3f, image.color.a);
        Loop.Run(0.2f);
        Assert.InRange(image.color.a, 0.01f, 0.99f);
        Loop.Run(0.3f);
        Assert.Equal(1, image.color.a);
        Loop.Run(2);
        Assert.Equal(1, image.color.a);
        Loop.Run(0.5f);
        Assert.Equal(0, image.color.a);
    }

    [Fact]
    public void FadeWithoutAnImageDisablesItself()
    {
        BRASANIA_Fade fade = Make<BRASANIA_Fade>(f => f.m_FadeInTime = 1);
        // Without an Image, the component logs its message and disables itself instead of raising
        // an error.
        Loop.Run(1.5f);

        Assert.False(fade.enabled);
        Assert.Contains("BRASANIA.FADE->IMAGE REQUIRED!", Log);
        Assert.DoesNotContain("Error", Log);
    }

    /// <summary>
    /// The panel starts at (10, 50) and only x is tweened, so y stays 50 throughout.
    /// </summary>
    RectTransform Panel(BRASANIA_UGUI_iTween.TweenTrigger trigger)
    {
        GameObject go = NewObject();
        RectTransform rect = go.AddComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(10, 50);
        BRASANIA_UGUI_iTween slide = go.AddComponent<BRASANIA_UGUI_iTween>();
        slide.m_Trigger = trigger;
        slide.m_TweenProperty = BRASANIA_UGUI_iTween.TweenProperty.x;
        slide.m_GameStates = new[] { GameState.menu };
        slide.m_TargetPos = new Vector3(200, 0, 0);
        slide.m_Duration = 0.5f;
        go.SetActive(true);
        return rect;
    }

    [Fact]
    public void PanelSlidesOutInItsStatesAndBackInOthers()
    {
        RectTransform rect = Panel(BRASANIA_UGUI_iTween.TweenTrigger.gamestate);
        Loop.Run(Frame);

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);
        Loop.Run(0.5f);
        Assert.Equal(new Vector2(200, 50), rect.anchoredPosition);

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.game);
        Loop.Run(0.2f);
        float turned = rect.anchoredPosition.x;
        // 0.2 seconds into the slide back toward 10, x lies strictly between the two ends.
        Assert.InRange(turned, 11, 199);

        // Mid-slide, it turns back from where it is.
        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);
        Loop.Run(Frame);
        // One frame after turning again, x has moved up from where it was. A new ValueTo replaces
        // the running one, and the slide continues from the current x.
        Assert.InRange(rect.anchoredPosition.x, turned + 0.1f, 199);
        Loop.Run(0.5f);
        Assert.Equal(200, rect.anchoredPosition.x);

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.game);
        Loop.Run(0.5f);
        Assert.Equal(new Vector2(10, 50), rect.anchoredPosition);
    }

    [Fact]
    public void PanelWithoutARectTransformStaysOutOfStateChanges()
    {
        // With no RectTransform, a state change leaves the component disabled and logs no
        // exception.
        BRASANIA_UGUI_iTween slide = Make<BRASANIA_UGUI_iTween>(s => s.m_Trigger = BRASANIA_UGUI_iTween.TweenTrigger.gamestate);

        BRASANIA_GM.EM.Do_ChangeGameState(GameState.menu);

        Assert.False(slide.enabled);
        Assert.DoesNotContain("Exception", Log);
    }

    [Fact]
    public void StartTriggerSlidesOutAtStart()
    {
        RectTransform rect = Panel(BRASANIA_UGUI_iTween.TweenTrigger.start);
        // The start trigger slides the panel to 200 within 0.6 seconds, with no state change
        // needed.
        Loop.Run(0.6f);

        Assert.Equal(new Vector2(200, 50), rect.anchoredPosition);
    }
}
