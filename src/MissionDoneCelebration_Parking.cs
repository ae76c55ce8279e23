/*
 * Holds the pause and resume flags for the end of a parking mission. Start resets time scale and
 * audio volume to normal. The first mission-done event from ActionContainer calls
 * PauseOrResumeGame, blocks resuming and latches, so later done events are ignored.
 */
using UnityEngine;

public class MissionDoneCelebration_Parking : MonoBehaviour
{
    public Font mobjFontPauseMenuFont;

    /// <summary>
    /// Becomes true on the first mission-done event, and nothing in this class sets it back to
    /// false.
    /// </summary>
    bool mbIsMissionMsgPassed = false;

    internal bool AllowResume = true;
    internal bool mbPauseEnabled;


    void Start()
    {
        AllowResume = true;
        mbPauseEnabled = false;
        Time.timeScale = 1f;
        AudioListener.volume = 1.0f;
    }


    void OnEnable()
    {
        mbPauseEnabled = false;
        AllowResume = true;

        ActionContainer.mobjMissionDone += OnMissionDone;
        ActionContainer.mobjMissionRestart += OnMissionRestart;
    }

    void OnDisable()
    {
        ActionContainer.mobjMissionDone -= OnMissionDone;
        ActionContainer.mobjMissionRestart -= OnMissionRestart;
    }

    internal void PauseOrResumeGame()
    {
    }


    void OnGUI()
    {

    }


    void OnMissionDone()
    {
        if (!mbIsMissionMsgPassed)
        {
            PauseOrResumeGame();
            AllowResume = false;
            mbIsMissionMsgPassed = true;
        }
    }

    void OnMissionRestart()
    {
    }


}
