/*
 * On a click of the Button on this object, or else on a parent, plays the source found on the
 * object tagged "AudioSource" when the saved sound status is on. When the status is off, it mutes
 * both that source and the global listener instead.
 */
using UnityEngine;


using UnityEngine.UI;



public class SoundPlayer : MonoBehaviour {



    AudioSource mobjAudioSource;


    void Awake()
    {
        if(this.gameObject.GetComponent<Button>() != null)
            gameObject.GetComponent<Button>().onClick.AddListener(()=> { ListenerBtnClick(); });
        else
            gameObject.GetComponentInParent<Button>().onClick.AddListener(() => { ListenerBtnClick(); });
        InitObjects();
    }

    void OnEnable () {
        
    }




    void ListenerBtnClick()
    {
        if (DelegateContainer.getSoundStatus())
        {
            if(mobjAudioSource != null)
            {
                mobjAudioSource.volume = 1;
                // AudioListener.volume is global, so a click with sound on restores full volume
                // for all audio.
                AudioListener.volume = 1;
                mobjAudioSource.Play();
            }

        }
        else
        {
            mobjAudioSource.volume = 0;
            AudioListener.volume = 0;
        }

    }



    void InitObjects()
    {
        // Looked up once in Awake. A missing tagged object makes this lookup fail before any
        // click.
        mobjAudioSource = GameObject.FindGameObjectWithTag("AudioSource").GetComponent<AudioSource>() ;
    }


    void OnDisable () {
	}
}
