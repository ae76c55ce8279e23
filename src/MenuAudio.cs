using UnityEngine;

/// <summary>
/// Plays the menu music when asked and sound is on, and stops it when asked.
/// </summary>
public class MenuAudio : MonoBehaviour
{
    [SerializeField]
    AudioSource mobjMenuAudioSource;

    void OnEnable()
    {
        GUIActions.mobjPlayMenuAudio += PlayMenuAudio;
        ActionContainer.mStartSound += PlayMenuAudio;
        GUIActions.mobjStopMenuAudio += StopMenuAudio;
    }

    void OnDisable()
    {
        GUIActions.mobjPlayMenuAudio -= PlayMenuAudio;
        ActionContainer.mStartSound -= PlayMenuAudio;
        GUIActions.mobjStopMenuAudio -= StopMenuAudio;
    }

    void PlayMenuAudio()
    {
        if (DelegateContainer.getSoundStatus() && !mobjMenuAudioSource.isPlaying)
        {
            mobjMenuAudioSource.loop = true;
            mobjMenuAudioSource.Play();
        }
    }

    void StopMenuAudio()
    {
        mobjMenuAudioSource.Stop();
    }
}
