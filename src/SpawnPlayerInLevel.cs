/*
 * Spawns the car picked on the selection screen. Awake enables the Canvas of the object tagged
 * "Input" and looks through MakePoolsAndDataset.mobjCars for the matching prefab. It instantiates
 * that prefab at mobjCarSpawnPos with Euler rotation mobjCarSpawnRot. It then optionally hides the
 * Carriage_4X4, turns on physics and RCCCarControllerV2, and applies the saved steering mode.
 * Start sets the global audio volume from the saved sound status. OnDisable hides the input canvas
 * again.
 */
using UnityEngine;





public class SpawnPlayerInLevel : MonoBehaviour {


    /// <summary>
    /// Copied into the controller's headLightsOn when the car is activated.
    /// </summary>
    [SerializeField]
    private bool ShowHeadLights;

    /// <summary>
    /// When false, the first Carriage_4X4 found in the scene is deactivated.
    /// </summary>
    [SerializeField]
    private bool ShowCarriage=true;

    GameObject[] mobjCars;

	public Vector3 mobjCarSpawnPos;

	public Vector3 mobjCarSpawnRot;

    GameObject mobjCarSelected;

    GameObject objInput;

    void Awake()
    {
        InitializeVars();

        // Removed in OnDestroy, which keeps the subscription paired.
        ActionContainer.mobjMissionStart += OnMissionStart;


        SpawnCarInLevel();
    }


    void OnDestroy()
    {
        ActionContainer.mobjMissionStart -= OnMissionStart;

    }

    void Start () {


           AudioListener.volume = DelegateContainer.getSoundStatus() ? 1 : 0;
    }




    void OnMissionStart()
    {

    }

    /// spawns the car selected by the player.
    void SpawnCarInLevel()
    {
        GameObject objGoCar = null;
        foreach (GameObject obj in FindObjectOfType<MakePoolsAndDataset>().mobjCars)
        {
            // The selection screen stores the scene object's name, and Unity appends "(Clone)" to
            // instantiated copies, so the prefab name needs that suffix added to match. A later
            // match overwrites an earlier one. If no prefab matches, objGoCar stays null and is
            // passed to Instantiate as is.
            if (obj.gameObject.name+ "(Clone)" == GameValues.mstrCarSelected)
            {
                objGoCar = obj.gameObject;
            }
            else
            {
            }
        }

       // mobjCarSpawnRot holds Euler angles in degrees.
       mobjCarSelected = Instantiate(objGoCar, mobjCarSpawnPos, Quaternion.Euler(mobjCarSpawnRot));

       // Order matters. SetCarActive sets mobileController by platform, but AddControlsToCar runs
       // after it and sets mobileController to true, so that is the value that remains.
       ShowCarriageOrNot();
       SetCarActive();
       AddControlsToCar();
    }

    /// <summary>
    /// initially the car was inactive.
    /// now instantiate new object. so we just enabling it
    /// </summary>

    void SetCarActive()
    {

        // Clearing isKinematic lets the physics engine move the car.
        mobjCarSelected.GetComponent<Rigidbody>().isKinematic = false;
        RCCCarControllerV2 _objCarRcvScript = mobjCarSelected.GetComponent<RCCCarControllerV2>();
        _objCarRcvScript.autoFindButtons = true;
        _objCarRcvScript.canControl = true;
        _objCarRcvScript.useDamage = false;
        _objCarRcvScript.engineRunning = true;
        // The car starts from rest, with damage off and the engine already running.
        _objCarRcvScript.speed = 0;
        _objCarRcvScript.enabled = true;
        
        // headlight
        _objCarRcvScript.headLightsOn = ShowHeadLights;

        // input controller mobile or not
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Editor platforms get non-mobile input, and every other platform gets mobile input.
            _objCarRcvScript.mobileController = false;
        }
        else
        {
            _objCarRcvScript.mobileController = true;
        }
    
    }


    void ShowCarriageOrNot()
    {
        if (!ShowCarriage)
        {

            Carriage_4X4 _objCarriage = FindObjectOfType<Carriage_4X4>();

            if (_objCarriage != null)
                _objCarriage.gameObject.SetActive(false);
        }
    }

    void AddControlsToCar()
    {
        RCCCarControllerV2 _objCarRcvScript = mobjCarSelected.GetComponent<RCCCarControllerV2>();


        // Mode 0 turns off both the accelerometer and the wheel, mode 1 uses the accelerometer,
        // and mode 2 uses the steering wheel. Any other value leaves the prefab's settings
        // unchanged.
        switch(DelegateContainer.getsSteerControlSelected())
        {
            case 0:// joystick
                _objCarRcvScript.useAccelerometerForSteer = false;
                _objCarRcvScript.steeringWheelControl = false;
                break;
            case 1:// gyro
                _objCarRcvScript.steeringWheelControl = false;
                _objCarRcvScript.useAccelerometerForSteer = true;
                break;
            case 2:// wheel
                _objCarRcvScript.useAccelerometerForSteer = false;
                _objCarRcvScript.steeringWheelControl = true;
                break;
        }

        _objCarRcvScript.mobileController = true;


       
    }

    /// start the car.
    void SetCarActive(GameObject _objGoCar)
    {
        // Resets the rotation to identity and moves the car to the spawn position before
        // activating it. The Euler rotation is not applied here.
        _objGoCar.transform.rotation = Quaternion.identity;
        var _objCarRcvScript = _objGoCar.GetComponent<RCCCarControllerV2>();
        _objCarRcvScript.autoFindButtons = true;
        _objCarRcvScript.mobileController = true;
        _objCarRcvScript.canControl = true;


        _objGoCar.transform.position = mobjCarSpawnPos;
        _objGoCar.SetActive(true);
    }


    /// <summary>
    /// just stops the car.
    /// </summary>
    /// <param name="_objGoCar"></param>
    void SetcarInactive(GameObject _objGoCar)
    {
        // Control and engine are turned off before deactivation.
        var _objCarRcvScript = _objGoCar.GetComponent<RCCCarControllerV2>();
        _objCarRcvScript.canControl = false;
        _objCarRcvScript.engineRunning = false;
        _objGoCar.SetActive(false);
    }



    void InitializeVars()
    {
       // An object tagged "Input" with a Canvas must exist, or Awake fails here.
       objInput = GameObject.FindGameObjectWithTag("Input");
        objInput.GetComponent<Canvas>().enabled = true;
    }

    void OnDisable()
    {
        // Skips the Canvas call when no Input object was assigned.
        if(objInput != null)
        objInput.GetComponent<Canvas>().enabled = false;
    }
	
}
