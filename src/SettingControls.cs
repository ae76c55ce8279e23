/*
 * Keeps the control settings panel's images in step with the saved steering choice. The steer tick
 * shows for mode 2, the gyro tick for mode 1, and either the LHS or the RHS image shows depending
 * on the side flag. mbIsFirstTime is static, so all instances share it. The first of Start,
 * OnEnable or OnControlChange to run in the process only clears that flag. Later calls refresh the
 * images, and Start on those later instances also wires every child Button to refresh on click.
 */
using UnityEngine;

using UnityEngine.UI;



public class SettingControls : MonoBehaviour {

    [SerializeField]
    Image mobjSteerTick;

    [SerializeField]
    Image mobjGyroTick;

    [SerializeField]
    Image mobjLhs;

    [SerializeField]
    Image mobjRhs;


    /// <summary>
    /// Static, so it keeps its value across instances and scene loads for the life of the process.
    /// </summary>
    static bool mbIsFirstTime = true;


    void Start()
    {
        if (mbIsFirstTime)
        {
            mbIsFirstTime = false;
        }
        else
        {
            AddListener();
        }
    }

    void AddListener()
    {

        Button[] b = GetComponentsInChildren<Button>();

        foreach (Button but in b)
        {
            // Every child Button gets a listener that re-reads the saved settings after any click.
            but.onClick.AddListener(() => { SetupAppearance(); });
        }


        // Raises the control change action after wiring. It is invoked without a null check.
        ActionContainer.mobjControlChange();
    }

    void Destroy () {
    }




    void OnControlChange()
    {

        if (mbIsFirstTime)
        {
            mbIsFirstTime = false;
        }
        else
        {
            SetupAppearance();
        }
    }




    void OnEnable () {
		
        if(mbIsFirstTime)
        {
            mbIsFirstTime = false;
        }
        else
        {
            SetupAppearance();
        }
	}


    void SetupAppearance()
    {

        //side change
        if(DelegateContainer.getSteerControlSideIsLhs != null)
        {

            // Mode 2 shows the steer tick and mode 1 shows the gyro tick. Any other mode, such as
            // 0, hides both.
            if (DelegateContainer.getsSteerControlSelected() == 2)
            {
                mobjSteerTick.enabled = true;
            }
            else
            {
                mobjSteerTick.enabled = false;
            }

            if (DelegateContainer.getsSteerControlSelected() == 1)
            {
                mobjGyroTick.enabled = true;
            }
            else
            {
                mobjGyroTick.enabled = false;
            }



            // Exactly one of the LHS and RHS images ends up enabled, chosen by the same side flag.
            if (DelegateContainer.getSteerControlSideIsLhs())
            {
                mobjLhs.enabled = true;
            }
            else
            {
                mobjLhs.enabled = false;
            }


            if (DelegateContainer.getSteerControlSideIsLhs())
            {
                mobjRhs.enabled = false;
            }
            else
            {
                mobjRhs.enabled = true;
            }
        }
    }
}
