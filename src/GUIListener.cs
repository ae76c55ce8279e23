/*
 * Runs the game's shared UI canvas. Awake finds each panel by tag. The panels are then shown and
 * hidden in answer to static GUIActions and ActionContainer events, UI buttons and the Escape key.
 * The only state kept is each panel's visibility, which IsUiActive and ListenerBackBtn read
 * through activeInHierarchy to decide what to close or whether to pause. Pausing and resuming go
 * through Time.timeScale and AudioListener.volume. Button handlers log level results through
 * LogDelegates and load scenes by name, taking the level number from names of the form Level_N.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.InteropServices;

public class GUIListener : MonoBehaviour {

	

	/// <summary>
	/// Each panel is found once by tag in InitializeVar. Every lookup must find an object, because
	/// the methods below call SetActive and activeInHierarchy on these fields without a null check.
	/// </summary>
	private GameObject mobjPauseMenu;
	private GameObject mobjConfirmBox;
	private GameObject mobjDiedMenu;
	private GameObject mobjLevelDone;
	private GameObject mobjLoading;
	private GameObject mobjMsgBox;
	private GameObject mobjSettingsBox;
	private GameObject mobjContolSettings;
	private GameObject mobjUnlockCar;
	private GameObject mobjPrivacyPolicy;

	/// <summary>
	/// Set to the GameObject of the first GUIListener that runs InitializeVar and never cleared
	/// here, so later instances leave it pointing at the first.
	/// </summary>
	internal static GameObject GUIinstance;

	void Awake()
	{
		// FindGameObjectWithTag returns only active objects, so each panel must be active when
		// Awake runs. OnAllHide can hide them afterwards. Awake runs before OnEnable, so the
		// panels are cached before any handler that uses them is subscribed.
		InitializeVar();
	}

	void Update()
	{
		// Unity maps the Android back button to Escape, so both reach ListenerBackBtn.
		if(Input.GetKeyDown("escape"))
		{
			ListenerBackBtn();
		}
	}

				
	/// <summary>
	/// The events are static, so they hold this listener until OnDisable removes each handler
	/// again; otherwise a disabled or destroyed listener would still be called.
	/// </summary>
	void OnEnable()
	{	
		GUIActions.mobjActionAllHide +=  OnAllHide;
		GUIActions.mobjActionPauseShow +=  OnPauseShow;
		GUIActions.mobjActionConfirmShow +=  OnConfirmShow;
		GUIActions.mobjActionLoadingShow +=  LoadingShow;
		GUIActions.mobjActionLoadingHide +=  LoadingHide;
		GUIActions.mobjMsgBoxHide +=  HideMsgBox;
		GUIActions.mobjActionsContolShow +=  ShowContolBox;
		GUIActions.mobjActionsUnlockCarMsg +=  ShowUnlockCarMsg;
		GUIActions.mobjActionDownloadGame +=  OnDownloadGame;
		GUIActions.mobjActionPrivcyPolicyShow +=  OnPrivacyPolicy;
		GUIActions.mobjActionSettingShow +=  ShowSettingBox;

		// mMsgShow has its own delegate type that carries the message text. Removing a new
		// delegate with the same target and method in OnDisable still matches this subscription.
		GUIActions.mMsgShow +=new GUIActions.mDelMsg(ShowMsgBox);

		// Gameplay events: an obstacle hit opens the die menu and mission completion opens the
		// level-done panel.
		ActionContainer.mobjActionObstacleHit += OnDied;
		ActionContainer.mobjMissionDone += OnMissionDone;
	}
	
	void OnDisable()
	{
		GUIActions.mobjActionAllHide -=  OnAllHide;
		GUIActions.mobjActionPauseShow -=  OnPauseShow;
		GUIActions.mobjActionConfirmShow -=  OnConfirmShow;
		
		GUIActions.mobjActionLoadingShow -=  LoadingShow;
		GUIActions.mobjActionLoadingHide -=  LoadingHide;
		
		ActionContainer.mobjActionObstacleHit -= OnDied;
		ActionContainer.mobjMissionDone -= OnMissionDone;

		GUIActions.mobjActionSettingShow -=  ShowSettingBox;
		GUIActions.mobjActionsContolShow -=  ShowContolBox;
		GUIActions.mobjActionsUnlockCarMsg -=  ShowUnlockCarMsg;
		GUIActions.mobjActionPrivcyPolicyShow -=  OnPrivacyPolicy;
		GUIActions.mobjActionDownloadGame -=  OnDownloadGame;
		GUIActions.mobjMsgBoxHide -=  HideMsgBox;

		GUIActions.mMsgShow -=new GUIActions.mDelMsg(ShowMsgBox);
	}
	
	void InitializeVar () 
	{
		mobjPauseMenu = GameObject.FindGameObjectWithTag("PauseMenu");
		mobjDiedMenu = GameObject.FindGameObjectWithTag("Died");
		mobjLevelDone = GameObject.FindGameObjectWithTag("LevelDone");
		mobjConfirmBox = GameObject.FindGameObjectWithTag ("Confirm");
		mobjLoading = GameObject.FindGameObjectWithTag ("Loading");
		mobjMsgBox = GameObject.FindGameObjectWithTag("MsgBox");
		mobjSettingsBox = GameObject.FindGameObjectWithTag("Settings");
		mobjContolSettings = GameObject.FindGameObjectWithTag("ControlSettings");
		mobjUnlockCar = GameObject.FindGameObjectWithTag("UnlockMsg");
		mobjPrivacyPolicy = GameObject.FindGameObjectWithTag("PrivacyPolicy");

		if (GUIinstance == null) 
		{
			GUIinstance = gameObject;
		}
	}

	/// <summary>
	/// Reads the pause menu's current visibility rather than toggling it, so callers set the menu
	/// first. A visible menu mutes audio, freezes time and raises mobjPauseShow. A hidden menu sets
	/// timeScale back to 1 but raises volume to 1 only when sound is on; otherwise volume is left
	/// as it was.
	/// </summary>
	internal void PauseOrResumeGame()
	{
		if(mobjPauseMenu.activeInHierarchy)
		{
			AudioListener.volume = 0;
			Time.timeScale = 0f;
			GUIActions.mobjPauseShow ();
		}
		else
		{
			Time.timeScale = 1f;
			if(DelegateContainer.getSoundStatus())
			{
				AudioListener.volume = 1;
			}
		}
	}

	public void ListenerDownloadGame()
	{
		GUIActions.mobjActionDownloadGame ();
	}

	public void ListenerPrivacyPolicy()
	{
		GUIActions.mobjActionPrivcyPolicyShow ();
	}

	/// <summary>
	/// Handles back in priority order. If any panel is open, every open panel that passes its check
	/// closes in the same press. Otherwise a Level_ scene raises the pause event and saves. Any
	/// other scene falls through to scene navigation in BackBtnPressed.
	/// </summary>
	public void ListenerBackBtn()
	{
		if(IsUiActive())
		{
			if(mobjPauseMenu.activeInHierarchy)
				HidePause();
			
			// While the privacy policy is open the settings box is left alone: the first press
			// closes only the policy and a second press closes settings.
			if(!mobjPrivacyPolicy.activeInHierarchy)
			{
				if(mobjSettingsBox.activeInHierarchy)
					HideSettingsBox();
			}
			if(mobjUnlockCar.activeInHierarchy)
			{
				HideUnlockCarMsg();
			}
			if(mobjMsgBox.activeInHierarchy)
			{
				HideMsgBox();
			}
			if(mobjPrivacyPolicy.activeInHierarchy)
			{
				HidePrivacyPolicy();
			}
			if(mobjContolSettings.activeInHierarchy)
			{
				HideControlBox();
			}
		}
		else if(Application.loadedLevelName.Contains("Level_"))
		{
			// The event reaches OnPauseShow, which toggles the pause menu on and freezes the game.
			GUIActions.mobjActionPauseShow();
			ActionContainer.mobjSaveData();
		}
		else
		{
			BackBtnPressed();
		}
	}

	public void ListenerPauseBtn()
	{
		HideMobileIp ();
		// LoadingShow toggles the loading panel rather than forcing it on. The pause event then
		// toggles the pause menu through OnPauseShow.
		LoadingShow ();
		GUIActions.mobjActionPauseShow ();
	}

	public void ListenerNextLevelBtn()
	{
		HideMobileIp ();
		LoadingShow ();
		LogDelegates.mdelLevelCompletedLog (GetLevelNO (), GetLevelTime (),true);
		ActionContainer.mobjMissionNextLevel ();
		// The next scene adds one to the number after the underscore, so Level_3 loads Level_4. A
		// name with no underscore or a non-numeric suffix throws in the index or in int.Parse.
		Application.LoadLevel ("Level_" + (int.Parse (Application.loadedLevelName.Split (new char[]{ '_' }) [1]) + 1));
	}

	private int GetLevelNO()
	{
		// Takes the second segment after splitting on underscores, so Level_12 gives 12.
		return int.Parse (Application.loadedLevelName.Split (new char[]{ '_' }) [1]);
	}

	public void ListenerSettingsBtn()
	{
		ShowSettingBox ();
	}

    public void ListenerResumeBtn()
	{
		HidePause ();
	}

	public void ListenerRestartBtn()
	{
		ShowMobileIp ();
        // LoadLevel completes at the end of the frame, so the restart event and HidePause still
        // run in the current scene. HidePause sets timeScale back to 1, and that value carries
        // over to the reloaded level.
        Application.LoadLevel (Application.loadedLevel);
		ActionContainer.mobjMissionRestart ();
		HidePause ();
	}

	private string GetLevelFailTime()
	{
		string strTime = string.Empty;
		// Buckets the minutes since the level loaded into labels. 90 seconds gives 1.5 and "1-2
		// min"; anything from 4 minutes up is reported as "4-5 min".
		float fCurrTime = (Time.timeSinceLevelLoad / 60);
		if(fCurrTime<1)
			strTime = "0-1";
		else if(fCurrTime>1 && fCurrTime<2)
			strTime = "1-2";
		else if(fCurrTime>2 && fCurrTime<3)
			strTime = "2-3";
		else if(fCurrTime>3 && fCurrTime<4)
			strTime = "3-4";
		else 
			strTime = "4-5";

		return strTime+" min";
	}

	public void ListenerMainMenuBtn()
	{
		// The loading panel goes up before the asynchronous load of Home. HidePause at the end
		// sets timeScale back to 1, which a pause would otherwise leave at 0.
		GUIActions.mobjActionLoadingShow ();
		LogDelegates.mdelLevelLeftLog (GetLevelNO (), GetLevelTime ());
        Application.LoadLevelAsync ("Home");
        ActionContainer.mobjHomeClicked ();

		if(DelegateContainer.getSoundStatus())
		{
			GUIActions.mobjPlayMenuAudio();
			AudioListener.volume = 1;
		}
		HidePause ();
	}

	/// <summary>
	/// Opens the given link with the platform handler. The parameterless overload instead raises
	/// the event that shows the policy panel.
	/// </summary>
	public void ListenerPrivacyPolicy(string _strPrivatyPolicyLink)
	{
		Application.OpenURL (_strPrivatyPolicyLink);
	}

    public void ListenerSoundBtn()
    {
		// Flips the stored sound flag and starts or stops menu audio to match. PauseOrResumeGame
		// then applies the pause state: with the pause menu open, volume stays at 0; otherwise
		// volume returns to 1 if sound is now on.
		DelegateContainer.setSoundStatus (!DelegateContainer.getSoundStatus ());
		if (DelegateContainer.getSoundStatus ()) 
		{
			GUIActions.mobjPlayMenuAudio ();
		} 
		else 
		{
			GUIActions.mobjStopMenuAudio ();
		}

		PauseOrResumeGame ();

			GUIActions.mobjActionsSoundBtn ();
    }

	public void ListenerRestartDieBtn()
	{
		// A die-menu retry logs the failure with true, where ListenerMainMenuDieBtn logs false.
		// HideDie then restores timeScale so the reloaded level runs.
		LogDelegates.mdelLevelFailedLog (GetLevelNO (), GetLevelTime (),true);
        Application.LoadLevel (Application.loadedLevel);
		ActionContainer.mobjMissionRestart ();
		HideDie ();

	}

	public void ListenerMainMenuDieBtn()
	{
		LogDelegates.mdelLevelFailedLog (GetLevelNO (), GetLevelTime (),false);

		GUIActions.mobjActionLoadingShow ();
		HideDie ();
        Application.LoadLevelAsync ("Home");
	}

	public void ListenerRestartLevelDoneBtn()
	{
		// Reloads the current scene after logging completion with false. Unlike
		// ListenerRestartBtn, it raises no mobjMissionRestart event.
		LogDelegates.mdelLevelCompletedLog (GetLevelNO (), GetLevelTime (),false);
        Application.LoadLevel (Application.loadedLevel);
		HideLevelDone ();
	}

	private int GetLevelTime()
	{
		// Whole minutes since the scene loaded, rounded down: 150 seconds gives 2.
		return (int)Mathf.Floor(Time.timeSinceLevelLoad/60);
	}

	public void ListenerSteerSideChange(bool _bIsLhs)
	{
		// Stores the side before raising the event, so handlers that read DelegateContainer see
		// the new value.
		DelegateContainer.setSteerControlSideIsLhs(_bIsLhs);
		GUIActions.mobjActionSteerSideChanged ();
	}

	public void ListenerControlChange(int _iCode)
	{
		// Codes match the analytics labels: 0 arrow, 1 gyro, 2 steering wheel. The code is stored
		// even when no car is in the scene. Other codes are stored but change neither analytics
		// nor the car.
		DelegateContainer.setSteerControlSelected(_iCode);
		switch(_iCode)
		{
		case 0:
			Analytics.mLogEvent("02_GamePlay","Control","Arrow",1);
			break;
		case 1:
			Analytics.mLogEvent("02_GamePlay","Control","Gyro",1);
			break;
		case 2:
			Analytics.mLogEvent("02_GamePlay","Control","Steering Wheel",1);
			break;
		}

		GameObject _player = null;
		// Each case sets both flags so that at most one steering mode is on; the arrow case clears
		// both.
		if(FindObjectOfType<RCCCarControllerV2>()!=null)
		{
			_player = FindObjectOfType<RCCCarControllerV2>().gameObject;
			switch(_iCode)
			{
			case 0:
				_player.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
				_player.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
				break;
			case 1:
				_player.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
				_player.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
				break;
			case 2:
				_player.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
				_player.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
				break;
				
			}
		}
	}

	public void ListenerMainMenuLevelDoneBtn()
	{
        GUIActions.mobjActionLoadingShow ();
		LogDelegates.mdelLevelCompletedLog (GetLevelNO (), GetLevelTime (),false);

        Application.LoadLevelAsync ("Home");
		HideLevelDone ();
	}

	public void ListenerMsgOkBtn()
	{
		// OK closes both the message box and the unlock-car notice, whichever of them is open.
		HideMsgBox();
		HideUnlockCarMsg ();
	}

	public void ListenerUnlockSelectCarBtn()
	{
		GameValues.mstrCarSelected = GetLatestunklockedCarName ();
	}

	/// <summary>
	/// Returns an empty string when no entry after index 0 is '1'. Example: status "1011" with
	/// three cars gives the third car's name, since index 3 is the last '1'.
	/// </summary>
	private string GetLatestunklockedCarName()
	{
		string _strLatesUnlockedCarName = string.Empty;
		GameObject[] _carGameObjs = GameObject.FindGameObjectsWithTag ("Cars");
		// The unlock string has one character per car, and '1' means unlocked. Index i maps to car
		// object i-1, so the scan starts at index 1. The last unlocked entry wins.
		for(int _iIndex=1 ; _iIndex<DelegateContainer.getCarUnlockStatus().Length ;_iIndex++)
		{
			if(DelegateContainer.getCarUnlockStatus()[_iIndex] == '1')
			{
				_strLatesUnlockedCarName = _carGameObjs[(_iIndex-1)].name;	
			}
		}
		return _strLatesUnlockedCarName;
	}

	public void ListenerYesBtn()
	{
		// Data is saved before Quit. In the editor, Application.Quit has no effect.
		ActionContainer.mobjSaveData ();
		Application.Quit ();
	}

	public void ListenerNoBtn()
	{
		HideConfirmBox ();
	}

	public void ListenerRateUsBtn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.truckracing");
	}

	private void HideConfirmBox()
	{
		mobjConfirmBox.SetActive (false);
	}
    /*UI Canvas elements dipplay methods*/
	#region PUBLIC METHODS
	public void OnAllHide()
	{
		// Deactivates every cached panel without touching time or audio, so a frozen game stays
		// frozen. It is raised through mobjActionAllHide by HomeUi.Awake and LoadFirstScene.
		mobjPauseMenu.SetActive(false);
		mobjDiedMenu.SetActive(false);
		mobjLevelDone.SetActive (false);
		mobjConfirmBox.SetActive (false);
		mobjLoading.SetActive (false);
		mobjMsgBox.SetActive (false);
		mobjSettingsBox.SetActive (false);
		mobjContolSettings.SetActive (false);
		mobjUnlockCar.SetActive (false);
		mobjPrivacyPolicy.SetActive (false);
	}
	#endregion

	private void HidePause()
	{
		// Unlike the resume branch of PauseOrResumeGame, this sets volume to 0 when sound is off.
		// It turns mobile input and the steering toggle back on before unfreezing time.
		mobjPauseMenu.SetActive(false);
		GUIActions.mobjActionsShowMobileIp();
		GUIActions.mobjSteeringToggleOn();
		if(DelegateContainer.getSoundStatus())
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
		Time.timeScale = 1f;
	}

	private void HideSettingsBox()
	{
		// Raises mobjActionSettingHide, which HomeUi uses to show its buttons again.
		GUIActions.mobjActionsShowMobileIp();
		GUIActions.mobjSteeringToggleOn();
		GUIActions.mobjActionSettingHide ();
		mobjSettingsBox.SetActive(false);
	}

	private void HideControlBox()
	{
		mobjContolSettings.SetActive(false);
		GUIActions.mobjActionsShowMobileIp();
		GUIActions.mobjSteeringToggleOn();
		// ShowContolBox paused the game, so time and volume come back as in HidePause.
		AudioListener.volume = DelegateContainer.getSoundStatus() ? 1 : 0;
		Time.timeScale = 1f;
	}

	private void HideDownloadGame()
	{
	}
	
	private void HideDie()
	{
		// Restores controls and normal time before the die menu's buttons reload a scene.
		mobjDiedMenu.SetActive(false);
		GUIActions.mobjActionsShowMobileIp();
		GUIActions.mobjSteeringToggleOn();
		Time.timeScale = 1f;
	}

	private void ShowMobileIp()
	{
	}

	private void HideMobileIp()
	{
	}

	private void HideLevelDone()
	{
		mobjLevelDone.SetActive(false);
		GUIActions.mobjActionsShowMobileIp();
		GUIActions.mobjSteeringToggleOn();
		Time.timeScale = 1f;
	}

	private void HideMsgBox()
	{
		// Mobile input is shown again only if the box was actually open.
		if(mobjMsgBox.activeInHierarchy)
			GUIActions.mobjActionsShowMobileIp ();
		mobjMsgBox.SetActive(false);
	}
	/// <summary>
	/// The box is activated before the lookup because GetComponentInChildren skips inactive
	/// children by default. The first Text found under the box receives the message, so the box
	/// must contain one.
	/// </summary>
	private void ShowMsgBox(string _strMsg)
	{
		mobjMsgBox.SetActive(true);
		(mobjMsgBox.transform.GetComponentInChildren(typeof(Text)) as Text).text = _strMsg;
	}
	
	private void ShowSettingBox()
	{
		// Settings mute audio but leave time running; the control box pauses instead.
		mobjSettingsBox.SetActive(true);
		AudioListener.volume = 0;
	}

	private void ShowContolBox()
	{
		mobjContolSettings.SetActive(true);
		GUIActions.mobjActionsHideMobileIp ();
		GUIActions.mobjSteeringToggleOff();
		// Freezes time and mutes audio through PauseGame; HideControlBox restores both.
		PauseGame ();
	}

	private void ShowUnlockCarMsg()
	{
		mobjUnlockCar.SetActive(true);
	}

	private void HideUnlockCarMsg()
	{
		mobjUnlockCar.SetActive(false);
	}
	private void ShowPrivacyPolicy()
	{
		mobjPrivacyPolicy.SetActive(true);
	}
	
	private void HidePrivacyPolicy()
	{
		mobjPrivacyPolicy.SetActive(false);
	}

	private void PauseGame()
	{
		Time.timeScale = 0f;
		AudioListener.volume = 0;
	}

	private void OnDied()
	{
		// The die menu opens while time keeps running; only steering is turned off here.
		mobjDiedMenu.SetActive(true);
		GUIActions.mobjSteeringToggleOff();
		ShowInterstatialAdvertisment ();
	}

	private void OnMissionDone()
	{
		// Shows the level-done panel and hides mobile input and steering; HideLevelDone reverses
		// these.
		mobjLevelDone.SetActive(true);
		GUIActions.mobjActionsHideMobileIp();
		GUIActions.mobjSteeringToggleOff();
		ShowInterstatialAdvertisment ();
	}

    /// <summary>
    /// Toggles the pause menu: it turns on only when the pause, level-done and die panels are all
    /// hidden, and off otherwise. PauseOrResumeGame then reads that new state, so one event either
    /// opens the menu and freezes time or closes it and resumes.
    /// </summary>
    private void OnPauseShow()
    {
		GUIActions.mobjActionsHideMobileIp ();
		ShowInterstatialAdvertisment ();
		mobjPauseMenu.SetActive(mobjPauseMenu.activeInHierarchy ||mobjLevelDone.activeInHierarchy ||mobjDiedMenu.activeInHierarchy ? false :true);
        
        PauseOrResumeGame();
    }	
	private void LoadingShow()
	{
		// Toggles rather than shows, so two calls in a row leave the panel hidden.
		mobjLoading.SetActive(mobjLoading.activeInHierarchy ? false :true);
	}	
	private void LoadNextLevel()
	{
	}
	/// <summary>
	/// Also a toggle: it hides the panel only when the panel is on. Volume is set to 1 here.
	/// </summary>
	private void LoadingHide()
	{
		AudioListener.volume = 1;
		mobjLoading.SetActive(mobjLoading.activeInHierarchy ? false :true);
		ShowInterstatialAdvertisment ();
	}

	private void OnConfirmShow()
	{
        // Enables this object's Canvas first so the confirm box can show even if the canvas was
        // off.
        GetComponent<Canvas>().enabled = true;
		mobjConfirmBox.SetActive(true);
	}

	/// <summary>
	/// Scene navigation for build index above 0. Home asks to exit. A Level_ scene or
	/// LevelSelection goes to CarSelection, and CarSelection goes to Home. At index 0, back does
	/// nothing.
	/// </summary>
	private void BackBtnPressed() 
	{
		if (Application.loadedLevel > 0) 
		{
			if(IsUiActive())
			{
				if(mobjPauseMenu.activeInHierarchy)
				{
					HidePause();
				}
				if(mobjSettingsBox.activeInHierarchy)
				{
					HideSettingsBox();
				}
				if(mobjContolSettings.activeInHierarchy)
				{
					HideControlBox();
				}
				if(mobjPrivacyPolicy.activeInHierarchy)
				{
					HideDownloadGame();
				}
			}
			else if(Application.loadedLevelName == "Home")
			{
				ShowExit();
			}
			else if(Application.loadedLevelName.Contains("Level_"))
			{
				LoadingShow();
				Application.LoadLevel("CarSelection");
			}
			else if(Application.loadedLevelName == "LevelSelection")
			{
				LoadingShow();
				Application.LoadLevel("CarSelection");
			}
			else if(Application.loadedLevelName == "CarSelection")
			{
				LoadingShow();
				Application.LoadLevel("Home");
			}
		}
	}

	private void ShowExit()
	{
		// Shows the quit confirmation and asks Advertisement for an ad under AdManager.onExitTag.
		OnConfirmShow();
		Advertisement.mActionShowInterAd (AdManager.onExitTag);
	}

	/// <summary>
	/// True when any cached panel other than the loading panel is visible; the loading panel alone
	/// does not count.
	/// </summary>
	private bool IsUiActive()
	{
		bool _bIsActive = false;

		if(mobjPauseMenu.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjDiedMenu.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjLevelDone.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjLevelDone.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjConfirmBox.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjSettingsBox.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjContolSettings.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjUnlockCar.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjMsgBox.activeInHierarchy)
		{
			_bIsActive = true;
		}
		if(mobjPrivacyPolicy.activeInHierarchy)
		{
			_bIsActive = true;
		}
		return _bIsActive;
	}

	private void ShowInterstatialAdvertisment()
	{
	}

	private void HideAllUi()
	{
		// Raises the event instead of calling OnAllHide, so every subscriber reacts, not only this
		// listener.
		GUIActions.mobjActionAllHide ();
	}

	private void OnDownloadGame()
	{
	}

	private void OnPrivacyPolicy()
	{
		ShowPrivacyPolicy ();
	}
	
}
