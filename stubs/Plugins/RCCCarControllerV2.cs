// Stand-in for the car controller asset (RCCCarControllerV2, RCCMobileButtons): it holds the
// settings the scripts give the car; there is no driving physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public bool runEngineAtAwake = true;
    public bool engineRunning;
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;
    public bool autoFindButtons;
    public bool useDamage = true;
    public float speed;
    public bool headLightsOn;
    public bool mobileController;
}

public class RCCMobileButtons : MonoBehaviour
{
    /// <summary>Forward gear is engaged; the car starts in it.</summary>
    public static bool mbIsFwd = true;
}
