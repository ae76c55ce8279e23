/*
 * On start, limits the attached camera to the Truck layer and then re-enables it.
 */
using UnityEngine;

public class TruckCam : MonoBehaviour {

	// Use this for initialization
	void Start () {
        AddLayer();
	}
    private void AddLayer()
    {
        // Shifting 1 by the layer index sets only that layer's bit in the mask.
        GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("Truck");
        GetComponent<Camera>().enabled = false;
        CameraOn();
    }
    private void CameraOn()
    {
        GetComponent<Camera>().enabled = true;
    }
}
