// A plain stand-in for the phone's native services (review prompt, share sheet, game services),
// which cannot run here: each call prints what the phone would show, and the user closes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    /// <summary>
    /// Set by the host.
    /// </summary>
    public static class NPSettings
    {
        public static readonly UtilitySettings Utility = new UtilitySettings();

        public class UtilitySettings
        {
            public readonly RateMyAppSettings RateMyApp = new RateMyAppSettings();
        }

        public class RateMyAppSettings
        {
            public bool IsEnabled;
        }
    }

    public static class NPBinding
    {
        public static readonly Utility Utility = new Utility();
        public static readonly UI UI = new UI();
        public static readonly Sharing Sharing = new Sharing();
        public static readonly GameServices GameServices = new GameServices();
    }

    public class Utility
    {
        public readonly RateMyApp RateMyApp = new RateMyApp();
    }

    public class RateMyApp
    {
        public int PromptsShown { get; private set; }

        public void AskForReviewNow()
        {
            PromptsShown++;
            Debug.Log("NP: review prompt shown");
        }
    }

    public class UI
    {
        /// <summary>
        /// Where a tablet opens the share sheet: nothing to place here.
        /// </summary>
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }

    public enum eShareResult
    {
        CLOSED
    }

    public class ShareSheet
    {
        public string Text;

        public byte[] ImageData { get; private set; }

        /// <summary>
        /// There being no renderer, the screenshot is a blank placeholder: one clear RGBA pixel.
        /// </summary>
        public void AttachScreenShot()
        {
            ImageData = new byte[4];
        }
    }

    public class Sharing
    {
        public ShareSheet LastShown { get; private set; }

        /// <summary>
        /// The callback runs before ShowView returns and always gets CLOSED. On the phone it comes
        /// later, once the user leaves the sheet.
        /// </summary>
        public void ShowView(ShareSheet sheet, Action<eShareResult> onCompletion)
        {
            Debug.Log("NP: share sheet " + (sheet.ImageData != null ? "with a screenshot" : "without an image") + ":\n" + sheet.Text);
            LastShown = sheet;
            onCompletion(eShareResult.CLOSED);
        }
    }

    /// <summary>
    /// A local player signs in; each board keeps its best score.
    /// </summary>
    public class GameServices
    {
        const string NotSignedIn = "no player is signed in";

        string m_Player;
        readonly Dictionary<string, long> m_BestScores = new Dictionary<string, long>();
        readonly List<string> m_Achievements = new List<string>();

        /// <summary>
        /// Sign-in here always succeeds at once, with no sign-in screen, as a fixed local player.
        /// The real service can fail and passes its error to this callback.
        /// </summary>
        public void Authenticate(Action<bool, string> onCompletion)
        {
            m_Player = "local player";
            Debug.Log("NP: signed in as " + m_Player);
            onCompletion(true, null);
        }

        public void ShowLeaderboard(string id, Action<string> onCompletion)
        {
            string error = Check(id);
            if (error == null)
            {
                long best;
                m_BestScores.TryGetValue(id, out best);
                Debug.Log("NP: leaderboard " + id + ", best score " + best);
            }
            onCompletion(error);
        }

        public void ShowAchievements(Action<string> onCompletion)
        {
            string error = m_Player == null ? NotSignedIn : null;
            if (error == null)
                Debug.Log("NP: achievements [" + string.Join(", ", m_Achievements) + "]");
            onCompletion(error);
        }

        public void ReportScore(string id, long score, Action<bool, string> onCompletion)
        {
            string error = Check(id);
            if (error == null)
            {
                long best;
                if (!m_BestScores.TryGetValue(id, out best) || score > best)
                    m_BestScores[id] = score;
            }
            onCompletion(error == null, error);
        }

        public void ReportAchievement(string id, Action<bool, string> onCompletion)
        {
            string error = Check(id);
            if (error == null && !m_Achievements.Contains(id))
                m_Achievements.Add(id);
            onCompletion(error == null, error);
        }

        string Check(string id)
        {
            if (m_Player == null)
                return NotSignedIn;
            if (string.IsNullOrEmpty(id))
                return "the id is empty";
            return null;
        }
    }
}
