/*
 * On enable, grows the object from zero to a uniform target scale after a delay, then invokes
 * OnComplete.
 */
using UnityEngine;

public class iTweenScale : MonoBehaviour {
    public float mfDelay;
    public float mfAnimTime;
    public float mfTargetScale;

    private void OnEnable()
    {
        gameObject.transform.localScale = Vector3.zero;
        // Delay and duration are in seconds.
        iTween.ScaleTo(gameObject, iTween.Hash("x", mfTargetScale, "y", mfTargetScale, "z", mfTargetScale, "Time", mfAnimTime, "delay", mfDelay,"oncomplete","OnComplete"));
    }
    private void OnComplete()
    {

    }

    private void OnDisable()
    {

    }

}
