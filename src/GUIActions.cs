/*
 * A static message hub that lets components signal GUI and audio changes without holding
 * references to each other. Senders invoke a field directly, and receivers attach handlers with +=
 * and detach them with -=. While an instance is enabled, every field also holds an empty
 * placeholder handler. Because of that, a bare invocation finds a non-null delegate, even when no
 * real receiver is listening.
 */
using UnityEngine;

public class GUIActions : MonoBehaviour
{
    /// <summary>
    /// Signature for hub entries that carry a message string; mMsgShow is the only field of this
    /// type.
    /// </summary>
    internal delegate void mDelMsg(string _strMsg);

    #region Actions

    /// <summary>
    /// Each entry is a multicast delegate shared by all components, so one invocation runs every
    /// handler currently attached, in the order they were added.
    /// </summary>
    internal static System.Action mobjActionPauseShow;
    internal static System.Action mobjActionAllHide;
    internal static System.Action mobjActionConfirmShow;
    internal static System.Action mobjActionLoadingShow;
    internal static System.Action mobjActionLoadingHide;
    internal static System.Action mobjActionSettingShow;
    internal static System.Action mobjActionsContolShow;
    internal static System.Action mobjActionsHideMobileIp;
    internal static System.Action mobjActionsShowMobileIp;
    internal static System.Action mobjActionsHideCarSelectionUI;
    internal static System.Action mobjActionShowDownloadGame;
    internal static System.Action mobjActionsUnlockCarMsg;
    internal static System.Action mobjActionsSoundBtn;
    internal static System.Action mobjActionsSetSound;
    internal static System.Action mobjSteeringToggleOff;
    internal static System.Action mobjSteeringToggleOn;
    internal static System.Action mobjMsgBoxHide;

    internal static System.Action mobjActionDownloadGame;
    internal static System.Action mobjActionPrivcyPolicyShow;
    internal static System.Action mobjActionSteerSideChanged;

    /// <summary>
    /// Message entry; overload resolution picks the string version of DummyMethod as its
    /// placeholder.
    /// </summary>
    internal static mDelMsg mMsgShow;

    internal static System.Action mobjPauseShow;
    internal static System.Action mobjActionSettingHide;

    internal static System.Action mobjPlayMenuAudio;
    internal static System.Action mobjStopMenuAudio;

    #endregion

    /// <summary>
    /// Adds one placeholder to every entry. This must run before any sender invokes an entry, as
    /// MissionControl_Paking does from Start. Enabling two instances adds two placeholders to each
    /// entry.
    /// </summary>
    void OnEnable()
    {
        mobjActionPauseShow += DummyMethod;
        mobjActionAllHide += DummyMethod;
        mobjActionConfirmShow += DummyMethod;
        mobjActionLoadingShow += DummyMethod;
        mobjActionLoadingHide += DummyMethod;

        mobjMsgBoxHide += DummyMethod;

        mobjActionsContolShow += DummyMethod;

        mobjActionSettingShow += DummyMethod;
        mobjActionsHideMobileIp += DummyMethod;
        mobjActionsShowMobileIp += DummyMethod;

        mobjSteeringToggleOff += DummyMethod;
        mobjSteeringToggleOn += DummyMethod;

        mobjActionSettingHide += DummyMethod;
        mobjActionsSoundBtn += DummyMethod;
        mobjActionsUnlockCarMsg += DummyMethod;

        mobjActionsHideCarSelectionUI += DummyMethod;
        mobjActionsSetSound += DummyMethod;

        mMsgShow += DummyMethod;

        mobjActionDownloadGame += DummyMethod;
        mobjActionShowDownloadGame += DummyMethod;

        mobjActionPrivcyPolicyShow += DummyMethod;
        mobjPauseShow += DummyMethod;

        mobjPlayMenuAudio += DummyMethod;
        mobjStopMenuAudio += DummyMethod;

        mobjActionSteerSideChanged += DummyMethod;

    }

    /// <summary>
    /// Removes one placeholder from each entry to match OnEnable. Once the last placeholder is
    /// gone, an entry with no other subscribers is null again, and a bare invocation of it throws
    /// NullReferenceException.
    /// </summary>
    void OnDisable()
    {
        mobjActionPauseShow -= DummyMethod;
        mobjActionAllHide -= DummyMethod;
        mobjActionConfirmShow -= DummyMethod;
        mobjActionLoadingShow -= DummyMethod;
        mobjActionLoadingHide -= DummyMethod;
        mobjActionSettingShow -= DummyMethod;
        mobjActionsContolShow -= DummyMethod;
        mobjActionsSoundBtn -= DummyMethod;

        mobjMsgBoxHide -= DummyMethod;
        mobjActionsHideMobileIp -= DummyMethod;
        mobjActionsShowMobileIp -= DummyMethod;

        mobjSteeringToggleOff -= DummyMethod;
        mobjSteeringToggleOn -= DummyMethod;

        mobjActionSettingHide -= DummyMethod;
        mobjActionsUnlockCarMsg -= DummyMethod;
        mobjActionsSetSound -= DummyMethod;
        mobjActionDownloadGame -= DummyMethod;
        mobjActionShowDownloadGame -= DummyMethod;

        mobjPauseShow -= DummyMethod;
        mobjActionsHideCarSelectionUI -= DummyMethod;

        mobjActionPrivcyPolicyShow -= DummyMethod;
        mMsgShow -= DummyMethod;

        mobjPlayMenuAudio -= DummyMethod;
        mobjStopMenuAudio -= DummyMethod;

        mobjActionSteerSideChanged -= DummyMethod;

    }


    /// <summary>
    /// Parameterless placeholder for the System.Action entries; it does nothing, so invoking an
    /// entry that holds only this has no effect.
    /// </summary>
    void DummyMethod()
    {

    }

    /// <summary>
    /// String-taking placeholder for mMsgShow; it ignores the message.
    /// </summary>
    void DummyMethod(string _strMsg)
    {

    }

    
}
