/*
 * Each enable slides the object down from one screen height above to its local origin.
 */
using UnityEngine;

public class TweenUpToDown : MonoBehaviour {

   [SerializeField] private float mfLoadingTime = 1.0f;

    private void OnEnable()
    {
        transform.localPosition = Vector3.up * Screen.height;
        // Ignoring timescale keeps the slide moving while Time.timeScale is zero.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "islocal", true, "ignoretimescale", true, "time", mfLoadingTime));
    }
    private void OnDisable()
    {
        transform.localPosition = Vector3.zero;
    }

}
