/*
 * Turns game events into AdManager interstitial calls. OnEnable subscribes handlers to
 * ActionContainer and GUIActions events, and to the static mActionShowInterAd, through which other
 * code can ask for an ad by tag. Mission completion, obstacle hits and the pause screen each map
 * to one AdManager tag. AdManager must sit on the same GameObject, because
 * ShowInterstatialAdWithTag finds it with GetComponent and does nothing when it is absent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Advertisement : MonoBehaviour {

	int ShowAd = 1;

	/// <summary>
	/// Set true on next level or home and false on restart; the code shown here never reads it.
	/// </summary>
	bool mbIsLevelFirstTime = true;
	/// <summary>
	/// Static, so any code can request an ad by tag; each enabled instance adds its own handler.
	/// </summary>
	public static System.Action<string> mActionShowInterAd;

	private static Dictionary<string,int> ap;

	void OnEnable () {
		mActionShowInterAd += ShowInterstatialAdWithTag;
		ActionContainer.mobjMissionStart += OnLevelEnter;
		ActionContainer.mobjMissionDone += OnMissionDone;
		ActionContainer.mobjMissionRestart += OnMissionRestart;
		ActionContainer.mobjMissionNextLevel += OnMissionNext;
		// OnMissionNext and OnHome are both attached to the next-level event, and both set the
		// flag true.
		ActionContainer.mobjMissionNextLevel += OnHome;
		ActionContainer.mobjActionObstacleHit += OnMissionFail;
		GUIActions.mobjPauseShow += OnPauseShow;
		ActionContainer.mobjHomeClicked += OnHome;
	}

	void OnDisable () {
		ActionContainer.mobjMissionStart -= OnLevelEnter;
		ActionContainer.mobjMissionDone -= OnMissionDone;
		ActionContainer.mobjMissionNextLevel -= OnHome;
		ActionContainer.mobjActionObstacleHit -= OnMissionFail;
		GUIActions.mobjPauseShow -= OnPauseShow;
		mActionShowInterAd -= ShowInterstatialAdWithTag;

		ActionContainer.mobjMissionRestart -= OnMissionRestart;
		ActionContainer.mobjMissionNextLevel -= OnMissionNext;
		ActionContainer.mobjHomeClicked -= OnHome;

	}

	void Awake () {
	}

	void Start () {
	}

	void OnMissionDone () {
		ShowInterstatialAdWithTag (AdManager.onLevelCompleteTag);
	}

	void OnMissionNext () {
		mbIsLevelFirstTime = true;
	}

	void OnMissionRestart () {
		mbIsLevelFirstTime = false;
	}

	void OnHome () {
		mbIsLevelFirstTime = true;
	}

	void OnLevelEnter () {
	}

	void OnMissionStart () {
	}

	void OnMissionFail () {
		ShowInterstatialAdWithTag (AdManager.onLevelFailedTag);
	}

	void OnPauseShow () {
		ShowInterstatialAdWithTag (AdManager.onPauseTag);
	}

	/// <summary>
	/// Tags with no case, such as onLaunch or None, are ignored.
	/// </summary>
	private void ShowInterstatialAdWithTag (string _strTag) {
		AdManager _objAdManager = GetComponent<AdManager> ();
		if (_objAdManager) {
			switch (_strTag) {
			case AdManager.onLevelCompleteTag :
				_objAdManager.OnLevelCompleteInterstitial ();
				break;
			case AdManager.onLevelFailedTag:
				_objAdManager.OnLevelFailedInterstitial ();
				break;
			case AdManager.onPauseTag:
				_objAdManager.OnPauseInterstitial ();
				break;
			case AdManager.onPlayTag:
				_objAdManager.OnPlayInterstitial ();
				break;
			case AdManager.onExitTag:
				_objAdManager.OnExitInterstitial ();
				break;
			}
		}
	}

	#region Monetization Calls

	bool PremiumUser() {
		return false;
	}

	public void ShowBanner()
	{
	}

	public void HideBanner()
	{
	}

	private IEnumerator ShowInterstitial_coroutene() {
		float totalTime = 0f;
		float InterstitialTimeout = 5f;
		float InterstitialCheckLoopTime = 0.25f;
		// Waits 20 steps of 0.25 s, which is 5 s, and does nothing else.
		while (totalTime < InterstitialTimeout) {
			totalTime += InterstitialCheckLoopTime;
			yield return new WaitForSeconds (InterstitialCheckLoopTime);
		}
	}

	public IEnumerator RequestInterstitial () {
		yield return new WaitForSeconds (2f);
	}

	public void ShowInterstitialAds()
	{
		if (PremiumUser())
		{
			return;
		}

		// ShowAd cycles 1, 2, 3, 1; at 3, 3 % 3 is 0, so it resets to 1.
		if ((ShowAd % 3) == 0) 
		{
			ShowAd = 1;
		}
		else 
		{
			ShowAd++;  
		}
	}

	#endregion
}
