// Stand-in for the Prime31 Google Play Games plugin (PlayGameServices, GPGManager, GameServices):
// no Play Games server is reached. Silent sign-in signs the local user in; unlocked achievements
// are recorded here and reported back as uploaded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GPGPlayerInfo
    {
        public string name;
    }

    public static class GPGManager
    {
        public static event Action<string> authenticationSucceededEvent;
        public static event Action<string> authenticationFailedEvent;
        public static event Action<string> reloadDataForKeyFailedEvent;
        public static event Action licenseCheckFailedEvent;
        public static event Action<string, bool> unlockAchievementSucceededEvent;

        internal static void RaiseAuthenticationSucceeded(string _strPlayerId)
        {
            if (authenticationSucceededEvent != null)
                authenticationSucceededEvent(_strPlayerId);
        }

        internal static void RaiseUnlockAchievementSucceeded(string _strId, bool _bNewlyUnlocked)
        {
            if (unlockAchievementSucceededEvent != null)
                unlockAchievementSucceededEvent(_strId, _bNewlyUnlocked);
        }
    }

    public static class PlayGameServices
    {
        private static bool mbSignedIn;
        private static readonly List<string> mstrUnlocked = new List<string>();

        public static void enableDebugLog(bool _bShouldEnable) { }

        public static void attemptSilentAuthentication()
        {
            mbSignedIn = true;
            Console.WriteLine("PlayGameServices: signed in as " + getLocalPlayerInfo().name);
            GPGManager.RaiseAuthenticationSucceeded(getLocalPlayerInfo().name);
        }

        public static bool isSignedIn() { return mbSignedIn; }

        /// <summary>
        /// Gives the machine's user name on every call, signed in or not, whereas the real plugin
        /// reports the signed-in Play Games player.
        /// </summary>
        public static GPGPlayerInfo getLocalPlayerInfo() { return new GPGPlayerInfo { name = Environment.UserName }; }

        public static void showAchievements()
        {
            Console.WriteLine("PlayGameServices: achievements unlocked [" + string.Join(", ", mstrUnlocked) + "]");
        }

        public static void showShareDialog(string _strPrefillText, string _strUrl)
        {
            Console.WriteLine("PlayGameServices: share \"" + _strPrefillText + "\" " + _strUrl);
        }

        public static void unlockAchievement(string _strId, bool _bShowsCompletionNotification)
        {
            if (!mstrUnlocked.Contains(_strId))
                mstrUnlocked.Add(_strId);
            Console.WriteLine("PlayGameServices: achievement unlocked " + _strId);
            GPGManager.RaiseUnlockAchievementSucceeded(_strId, true);
        }
    }

    /// <summary>The game's achievement helper beside Achievements: records each unlock it is asked for.</summary>
    public class GameServices : MonoBehaviour
    {
        public List<int> miRecorded = new List<int>();

        private void Record(int _iNumber)
        {
            miRecorded.Add(_iNumber);
            Console.WriteLine("GameServices: achievement " + _iNumber + " recorded");
        }

        public void UnlockAchievement1() { Record(1); }
        public void UnlockAchievement2() { Record(2); }
        public void UnlockAchievement3() { Record(3); }
        public void UnlockAchievement4() { Record(4); }
        public void UnlockAchievement5() { Record(5); }
        public void UnlockAchievement6() { Record(6); }
        public void UnlockAchievement7() { Record(7); }
        public void UnlockAchievement8() { Record(8); }
    }
}
