/*
 * Plays a looping ambient clip when the level starts and stops it on an obstacle hit or mission
 * completion, listening to these events only while enabled. Playback needs sound on and an
 * assigned source.
 */
using UnityEngine;

public class LevelSounds : MonoBehaviour {

	[SerializeField] private AudioSource mobjAmbientAudioSource;
	
	void OnEnable () 
	{
		InitDelegate ();
	}

	void Start()
	{
		PlaySound ();
	}

	void InitDelegate () 
	{
		ActionContainer.mobjMissionStart += PlaySound;
		ActionContainer.mobjActionObstacleHit += StopSound;
		ActionContainer.mobjMissionDone += StopSound;
	}

	/// <summary>
	/// Unsubscribes on OnDisable; OnEnable subscribes again.
	/// </summary>
	void RemoveDelegates()
	{
		ActionContainer.mobjMissionStart -= PlaySound;
		ActionContainer.mobjActionObstacleHit -= StopSound;
		ActionContainer.mobjMissionDone -= StopSound;
	}

	void PlaySound()
	{
		if(DelegateContainer.getSoundStatus() && mobjAmbientAudioSource!=null)
		{
			mobjAmbientAudioSource.loop = true;
			// Volume is chosen from the clip name on each play. The clip must be assigned, because
			// its name is read without a null check.
			if(mobjAmbientAudioSource.clip.name.Contains("countryside"))
			{
				mobjAmbientAudioSource.volume = 0.07f;
			}
			else
			{
				mobjAmbientAudioSource.volume = 0.6f;
			}
			mobjAmbientAudioSource.Play();
		}
	}

	void StopSound()
	{
		if(mobjAmbientAudioSource!=null)
		{
			mobjAmbientAudioSource.loop = false;
			mobjAmbientAudioSource.Stop ();
		}
	}

	void OnDisable()
	{
		RemoveDelegates();
	}
	
}
