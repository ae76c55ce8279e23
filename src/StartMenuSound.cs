/*
 * Whenever the object is enabled, plays menu audio through GUIActions.mobjPlayMenuAudio, if a
 * handler is set.
 */
using UnityEngine;




public class StartMenuSound : MonoBehaviour {

	void OnEnable () {
        if (GUIActions.mobjPlayMenuAudio != null)
            GUIActions.mobjPlayMenuAudio();
	}
	
}
