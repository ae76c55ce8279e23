/*
 * Runs the home screen's own buttons. They are hidden while the shared settings or control panels
 * are open and shown again when settings close. Awake hides all shared panels and Start starts
 * sound. Handlers raise shared events, load CarSelection, open serialized links, or share text:
 * through an Android send intent on Android, or through a Facebook share page on other platforms.
 */
using System;
using UnityEngine;
using Prime31;

public class HomeUi : MonoBehaviour {
	
	[SerializeField] private string mstrRateUsLink;
	[SerializeField] private string mstrMoreGamesLink;
	[SerializeField] private GameObject[] mobjBtns;

	/// <summary>
	/// Static, so it survives scene reloads; ShowDowloadGame raises the download-game event only on
	/// its first call in a run.
	/// </summary>
	private static bool mbIsFirstTime = true;

	void OnEnable()
	{
		// Both the control and settings panels hide the home buttons; only the settings-hide event
		// shows them again.
		GUIActions.mobjActionsContolShow += HideUI;
		GUIActions.mobjActionSettingShow += HideUI;
		GUIActions.mobjActionSettingHide += ShowUI;
	}

	void OnDisable()
	{
		GUIActions.mobjActionsContolShow -= HideUI;
		GUIActions.mobjActionSettingShow -= HideUI;
		GUIActions.mobjActionSettingHide -= ShowUI;
	}

	private void ShowDowloadGame()
	{
		if(mbIsFirstTime)
		{
			GUIActions.mobjActionShowDownloadGame();
			mbIsFirstTime = false;
		}
	}

	private void ShowUI()
	{
		foreach (GameObject _objTmp in mobjBtns) 
		{
			_objTmp.gameObject.SetActive(true);
		}
	}

	private void HideUI()
	{
		foreach (GameObject _objTmp in mobjBtns) 
		{
			_objTmp.gameObject.SetActive(false);
		}
	}

	void Awake()
	{
		// Raises AllHide so the shared panels start hidden on the home screen.
		GUIActions.mobjActionAllHide();
	}

	void Start()
	{
		ActionContainer.mStartSound ();
	}
	
		
	#region PUBLIC METHODS
	public void ListenerPlayBtn()
	{
		GUIActions.mobjActionLoadingShow();
		Application.LoadLevel("CarSelection");
	}

	public void ListenerMoreGamesBtn()
	{
		Application.OpenURL (mstrMoreGamesLink);
	}
	public void ListenerRateUsBtn()
	{
		Application.OpenURL (mstrRateUsLink);
	}

	public void ListenerSettingsBtn()
	{
		GUIActions.mobjActionSettingShow();
	}

	public void ListenerShowAchievemets()
	{
			Achievements.ShowAchievements();
	}
	
	public void ListenerSharetn()
	{
		string _strMsg = "Truck Driving Simulator 2016 Offroad";
		string _strLink = "The Best Truck Driving Simulator 2016 \n"+mstrRateUsLink;
		// On Android this builds a send intent with a subject and text and starts it from Unity's
		// current activity, so the user picks an app. Other platforms open a share page for the
		// rate-us link, escaped with EscapeUriString.
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), _strMsg);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),_strLink);
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
		else
		{
			Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeUriString(mstrRateUsLink));
		}
	}
	#endregion

	public void ListenerShareGPlusBtn()
	{
		PlayGameServices.showShareDialog ("I am playing Truck Driving Simulator 2016 !", "https://play.google.com/store/apps/details?id=com.example.truckracing");
	}
	
}
