/*
 * While an instance is enabled, each of the ten static actions holds an empty handler, so raising
 * one with no other subscriber does nothing instead of throwing; disabling the instance removes
 * that handler.
 */
using UnityEngine;

/// <summary>
/// Static event hub for mission and game events, shared by every scene like GUIActions. Callers
/// invoke these delegates without null checks.
/// </summary>
public class ActionContainer : MonoBehaviour
{
    internal static System.Action mobjActionObstacleHit;
    internal static System.Action mobjMissionDone;
    internal static System.Action mobjMissionStart;
    internal static System.Action mobjMissionRestart;
    internal static System.Action mobjMissionNextLevel;
    internal static System.Action mobjHomeClicked;
    internal static System.Action mobjSaveData;
    internal static System.Action mobjControlChange;
    internal static System.Action mobjCarriageFallen;
    internal static System.Action mStartSound;

    /// <summary>
    /// DummyMethod is an instance method, so two enabled instances add two separate handlers.
    /// </summary>
    void OnEnable()
    {
        mobjActionObstacleHit += DummyMethod;
        mobjMissionDone += DummyMethod;
        mobjMissionStart += DummyMethod;
        mobjMissionRestart += DummyMethod;
        mobjMissionNextLevel += DummyMethod;
        mobjHomeClicked += DummyMethod;
        mobjSaveData += DummyMethod;
        mobjControlChange += DummyMethod;
        mobjCarriageFallen += DummyMethod;
        // MenuAudio also subscribes PlayMenuAudio here, so raising this starts the menu music when
        // sound is on.
        mStartSound += DummyMethod;
    }

    /// <summary>
    /// Once the last handler is removed the field is null again, and an unguarded call throws.
    /// </summary>
    void OnDisable()
    {
        mobjActionObstacleHit -= DummyMethod;
        mobjMissionDone -= DummyMethod;
        mobjMissionStart -= DummyMethod;
        mobjMissionRestart -= DummyMethod;
        mobjMissionNextLevel -= DummyMethod;
        mobjHomeClicked -= DummyMethod;
        mobjSaveData -= DummyMethod;
        mobjControlChange -= DummyMethod;
        mobjCarriageFallen -= DummyMethod;
        mStartSound -= DummyMethod;
    }

    void DummyMethod()
    {
    }
}
