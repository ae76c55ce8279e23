/*
 * Runs the car selection screen. Awake collects every object in the scene that carries
 * RCCCarControllerV2 into objects, turns off driving and the engine on each, and starts on the
 * highest unlocked car. The next and previous buttons move activeObjectIdx with wrap-around, and
 * EnableCar then shows only that car. Each frame, Update points the CamCarShowcase target at the
 * shown car and reads the car unlock status string at activeObjectIdx + 1. From that it sets the
 * button text to "Locked" or "select", along with the lock image and message. Select stores the
 * car's name and 1-based index in GameValues and loads the LevelSelection scene.
 */
using UnityEngine;

using UnityEngine.UI;


public class SelectCar : MonoBehaviour {



	/// <summary>
	/// A 0-based index into objects. Positions in the car unlock status string are this value plus
	/// one.
	/// </summary>
	int activeObjectIdx;

	/// <summary>
	/// Overwritten in Awake with the cars found in the scene, in the order FindObjectsOfType
	/// returns them. Every index in this class refers to that order.
	/// </summary>
	public GameObject[] objects;

	GameObject activeObject;

    Camera mainCamera;

    public Vector3 cameraOffset = new Vector3(0f,1f,0f);



	bool selectScreen = true;

    [SerializeField]
    GameObject LockImg;

    [SerializeField]
    Text mobjLockTxt;

    [SerializeField]
    Text mobjSelectBtnText;

    /// <summary>
    /// Fetched from LockImg in Awake. ShowLockStatus toggles its GameObject.
    /// </summary>
    Image mobjLockImg;
    

    /// <summary>
    /// Also serves as the screen's state, because ListenerSelectBtn compares it against exact,
    /// case-sensitive strings. Update writes lowercase "select", which is the value the select
    /// branch matches.
    /// </summary>
    string mstrCarBtnSelectText = "Select";
    private ScoreDisplay mobjScoreDis;

    private void Awake()
    {
        // FindObjectsOfType returns only active objects, so cars that are inactive when the scene
        // loads are not in the list.
        RCCCarControllerV2[] _objGoCarTemp = FindObjectsOfType<RCCCarControllerV2>();

        objects = new GameObject[_objGoCarTemp.Length];

        mobjLockImg = LockImg.GetComponent<Image>();

        for (int i = 0; i < _objGoCarTemp.Length; i++)
        {
            objects[i] = _objGoCarTemp[i].gameObject;
        }
        // Showcase cars must stay still, so each one loses player control and its engine is kept
        // off.
        foreach (GameObject go in objects)
        {
            go.GetComponent<RCCCarControllerV2>().canControl = false;
            go.GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
            go.GetComponent<RCCCarControllerV2>().engineRunning = false;
            
        }

		mainCamera = Camera.main;

        // Must run after objects is filled, because GetLatestUnlockedCarIndex sizes its scan by
        // objects.Length.
        activeObjectIdx = GetLatestUnlockedCarIndex();
    }


    /// <summary>
    /// takes the string which contains the cars unlock status
    /// and finds the index of the last unlocked car.
    /// </summary>
    /// <returns></returns>
    int GetLatestUnlockedCarIndex()
    {
        // Stays 0 when no car position holds '1'.
        int iLatest = 0;

        string _strCarsStatus = DelegateContainer.getCarUnlockStatus();

        int i = 0;
        // Every car is scanned, and a later match overwrites an earlier one, so the highest
        // unlocked index wins. For example, with 3 cars and positions 1..3 holding '1', '0', '1',
        // the matches are i = 0 and i = 2, so the result is 2. The status string needs at least
        // objects.Length + 1 characters.
        while (i <= objects.Length - 1)
        {
            if (_strCarsStatus[i + 1] == '1')
            {
                // Writes activeObjectIdx directly as well. Awake then assigns the same value from
                // the return.
                activeObjectIdx = i;
                iLatest = i;
            }
            i++;
        }

        return iLatest;
    }

    void Start()
    {
        // Shows an interstitial ad through the Advertisement action with AdManager.onPlayTag, then
        // reveals the car chosen in Awake.
        Advertisement.mActionShowInterAd(AdManager.onPlayTag);

        EnableCar(activeObjectIdx);
    }




    void Update()
    {
		


        if (selectScreen) {



		}
		

        // The CamCarShowcase on this object is looked up every frame and retargeted to the shown
        // car.
        gameObject.GetComponent<CamCarShowcase>().mobjGoTarget = objects[activeObjectIdx];

       // Passes activeObjectIdx + 1 because car entries in the status string start at position 1.
       // For example, car 0 is read at position 1.
       mstrCarBtnSelectText = IsCarLockedForLevelMoney(activeObjectIdx + 1) ? "Locked": "select";
       // The lock visuals are derived from the button text, not from a separate flag.
       ShowLockStatus(mstrCarBtnSelectText == "Locked");


       mobjSelectBtnText.text = mstrCarBtnSelectText;
    }



    void ShowLockStatus(bool _bShowLock)
    {
        mobjLockImg.gameObject.SetActive(_bShowLock);

        // The lock message appears only while locked. Otherwise it is cleared.
        mobjLockTxt.text = _bShowLock ? GetLockText() : string.Empty;
    }

    public void ListenerNextBtn() {
		activeObjectIdx++;
		// Wraps forward. With 5 cars, index 4 becomes 5, which resets to 0.
		if (activeObjectIdx >= objects.Length) {
			activeObjectIdx = 0;
		}
        EnableCar(activeObjectIdx);
    }



	public void ListenerPreviousBtn () {
		activeObjectIdx--;
		// Wraps backward. Index 0 becomes -1, which becomes objects.Length - 1.
		if (activeObjectIdx < 0) {
			activeObjectIdx = objects.Length -1;
		}
		EnableCar (activeObjectIdx);
	}


    /// <summary>
    /// Activates exactly the car at _iIndex and deactivates all others. An index outside the array
    /// deactivates every car.
    /// </summary>
    void EnableCar(int _iIndex)
    {
		for (int i = 0; i < objects.Length; i++) {
			if(i==_iIndex){
                objects[i].SetActive(true);
			}else{
                objects[i].SetActive(false);
			}
		}
    }

    public void ListenerSelectBtn()
    {



        // Only the "select" text, meaning the car is unlocked according to Update, leads to the
        // level selection scene.
        if(mstrCarBtnSelectText == "select")
        {
            // SpawnPlayerInLevel later matches this name against a prefab name plus "(Clone)", so
            // the stored name must keep that form.
            GameValues.mstrCarSelected = objects[activeObjectIdx].transform.name;
            // Stored 1-based, unlike activeObjectIdx.
            GameValues.miIndexCarSelected = activeObjectIdx+1;
            HideUIAfterSelect();

            LevelLoad();

            Analytics.mLogEvent("02_GamePlay", "Vehicles", GameValues.mstrCarSelected, 1);
        }
        else if(mstrCarBtnSelectText == "Buy")
        {
           BuyTheCar();
           
        }
    }

    void HideUIAfterSelect()
    {
    }

    /// <summary>
    /// returns the text which should we displayed when car is locked
    /// locked text will be different acc to the car.
    /// </summary>
    /// <returns></returns>
    string GetLockText()
    {
        string _strTextToRet = string.Empty;

        // Keyed by activeObjectIdx. Index 0, and any index above 4, return an empty string.
        switch (activeObjectIdx)
        {
            case 0:
                _strTextToRet = string.Empty;
                break;

            case 1:
                _strTextToRet = "Complete level 4 to unlock";
                break;

            case 2:
                _strTextToRet = "Complete level 8 to unlock";
                break;

            case 3:
                _strTextToRet = "Complete level 12 to unlock";
                break;

            case 4:
                _strTextToRet = "Complete level 15 to unlock";
                break; 
        }

        return _strTextToRet;
    }


    /// <summary>
    /// Maps a car index to a position in the level-completed string: 0 maps to 0, 1 to 5, 2 to 9
    /// and 3 to 13. Any other index falls back to position 0.
    /// </summary>
    bool IsCarLockedForLevel(int _iIndexCar)
    {
        /* when user start the game 
         * the first car will be unlocked.
         * when he complete level 5,
         * second car will be user.
         * when he complete level 9 
         * the third will be user.
         * when he complete level 13 the 4 car is unlocked.        
        */

        int iLevel=0;

        if (_iIndexCar == 0)
            iLevel = 0;
        else if (_iIndexCar== 1)
            iLevel = 5;
        else if (_iIndexCar == 2)
            iLevel = 9;
        else if (_iIndexCar == 3)
            iLevel = 13;


        string str = DelegateContainer.getsLevelCompleted();
        // For example, car 2 checks position 9, and the car counts as locked when that character
        // is '0'.
        if (str[iLevel].ToString() == "0")
            return true;
        else
            return false;
        
    }

    
    /// <summary>
    /// Reads the given position directly. The callers in this class pass activeObjectIdx + 1.
    /// </summary>
    bool IsCarLockedForLevelMoney(int _iIndexCar)
    {

        string str = DelegateContainer.getCarUnlockStatus();

        if (str[_iIndexCar].ToString() == "0")
            return true;
        else
            return false;
    }

    /// <summary>
    /// Reads the level-completed string at the given index, with no level mapping.
    /// </summary>
    bool IsCarLockedForLevelunlock(int _iIndexCar)
    {

        string str = DelegateContainer.getsLevelCompleted();
        if (str[_iIndexCar].ToString() == "0")
            return true;
        else
            return false;

    }


    void OnGUI ()
    {
		if(selectScreen){

            

		}
	}




    #region BuyCar

    /// <summary>
    /// The price is a fixed 20 coins. On success, the text becomes "select", so the next Select
    /// press proceeds to level loading.
    /// </summary>
    bool BuyTheCar()
    {
        bool bBought = false;

            if(ChargeUserCoins(20))
            {
                UnlockCurrCar();
                mstrCarBtnSelectText = "select";
                bBought = true;
            }
            else
            {
                bBought = false;
            }
        return bBought;
    }

    void UnlockCurrCar()
    {
        // Replaces one character with '1' using Remove and then Insert, so the string length does
        // not change.
        string str = DelegateContainer.getCarUnlockStatus();

        Debug.Log("before changing"+str);
        // Writes at activeObjectIdx + 1, the offset the reads use.
        str = str.Remove(activeObjectIdx + 1, 1);
        str = str.Insert(activeObjectIdx + 1, "1");
        DelegateContainer.setsCarUnlockStatus(str);
        Debug.Log("after changing" + str);
    }

    bool ChargeUserCoins(int _iCoinsToCharge)
    {
        bool _bResult=false;

        int _iCurrScore =DelegateContainer.getScore();

        // Charges only when the score covers the price. For example, a score of 35 becomes 15,
        // while a score of 12 stays 12 and the method returns false.
        if (_iCurrScore >=_iCoinsToCharge)
        {
            DelegateContainer.setScore(_iCurrScore - _iCoinsToCharge);
            mobjScoreDis.ScoreReduce(_iCoinsToCharge);
                                  
            _bResult = true;
        }

        // The score display is refreshed whether or not the charge succeeded.
        mobjScoreDis.ShowScore();
        return _bResult ;
    }

    #endregion

    /// <summary>
    /// loads the level selection scene
    /// </summary>
    void LevelLoad()
    {
        // Shows the loading UI through the GUIActions action, then loads the scene by name.
        GUIActions.mobjActionLoadingShow();
        Application.LoadLevel("LevelSelection");
    }


	


}
