/*
 * Connects game events to analytics. Level completed, failed and left delegates from LogDelegates
 * are forwarded to Analytics_ToUse on the same GameObject, and mLogEvent lets any code send a raw
 * Google Analytics event. It also keeps Analytics_ToUse.lastLevelUnlocked current at start and
 * after each mission ends, using the level-completion string.
 */
using UnityEngine;

public class Analytics : MonoBehaviour {
	private float mfRealtimeFromStartup;

	public delegate void LogEvent(string strCatagory,string strAction,string strLabel,int iVal);
	/// <summary>
	/// Static entry point; LogAnalytic is attached while this component is enabled.
	/// </summary>
	public static LogEvent mLogEvent;
	

	void OnEnable () {
		ActionContainer.mobjActionObstacleHit += OnPlayerDie;
		ActionContainer.mobjMissionRestart += OnPlayerRestarted;
		ActionContainer.mobjMissionDone += OnMissionEnd;
		ActionContainer.mobjMissionStart += OnMissionStart;
		ActionContainer.mobjMissionNextLevel += OnMissionNextLevel;
		GUIActions.mobjActionPauseShow += OnPauseShow;
		GUIActions.mobjActionSettingShow += OnSettingShow;
		mLogEvent += LogAnalytic;
		LogDelegates.mdelLevelCompletedLog += LogLevelCompleteAnalytics;
		LogDelegates.mdelLevelFailedLog += LogLevelFailAnalytics;
		LogDelegates.mdelLevelLeftLog += LogLevelLeftAnalytics;
	}
	void Start () {
		SetLastLevelUnlocked ();
	}
	
	void OnDisable () {
		ActionContainer.mobjActionObstacleHit -= OnPlayerDie;
		ActionContainer.mobjMissionRestart -= OnPlayerRestarted;
		ActionContainer.mobjMissionDone -= OnMissionEnd;
		ActionContainer.mobjMissionStart -= OnMissionStart;
		ActionContainer.mobjMissionNextLevel -= OnMissionNextLevel;
		GUIActions.mobjActionPauseShow -= OnPauseShow;
		GUIActions.mobjActionSettingShow -= OnSettingShow;
		mLogEvent -= LogAnalytic;
		LogDelegates.mdelLevelCompletedLog -= LogLevelCompleteAnalytics;
		LogDelegates.mdelLevelFailedLog -= LogLevelFailAnalytics;
		LogDelegates.mdelLevelLeftLog -= LogLevelLeftAnalytics;
	}

	void OnSettingShow () {
		// Returns early outside scenes whose name contains "Home"; nothing follows the check.
		if (!Application.loadedLevelName.Contains ("Home")) {
			return;
		}

	}

	void OnPauseShow () {
	}

	void OnMissionNextLevel () {
	}

	void OnMissionEnd () {
		SetLastLevelUnlocked ();
	}

	void OnMissionStart () {
	}

	void OnPlayerDie () {
	}

	void OnPlayerRestarted () {
	}

	void OnPlayerExited () {

	}

	private int GetLevelNo () {
		// Takes the number after the first underscore, so "Level_5" gives 5; a name with no
		// underscore or a non-numeric part throws.
		return int.Parse (Application.loadedLevelName.Split ('_') [1]);
	}

	internal void LogAnalytic (string strCatagory,string strAction,string strLabel,int iVal) {
		GoogleAnalytics.Client.SendEventHit (strCatagory, strAction, strLabel, iVal);
	}

	private void LogLevelFailAnalytics (int _iLevel,int _iTimeFloor,bool _bIsReplay) {
		// Analytics_ToUse must be on the same GameObject, or GetComponent returns null and this
		// call throws.
		GetComponent<Analytics_ToUse>().LevelFailed(_iLevel,_iTimeFloor,_bIsReplay);
	}

	private void LogLevelCompleteAnalytics (int _iLevel,int _iTime,bool _bIsNext) {
		GetComponent<Analytics_ToUse> ().LevelCompleted (_iLevel, _iTime, _bIsNext);
	}

	private void LogLevelLeftAnalytics (int _iLevel,int _iTime) {
		GetComponent<Analytics_ToUse>().LevelLeft(_iLevel,_iTime);
	}

	private void SetLastLevelUnlocked () {
		GetComponent<Analytics_ToUse> ().lastLevelUnlocked = GetLastLevelUnlocked ();
	}

	/// <summary>
	/// Scans from index 1 and returns the index just before the first '0'. For example "11100"
	/// gives 2, "1111" gives 3, and an empty string gives -1 because the loop is skipped.
	/// </summary>
	private int GetLastLevelUnlocked () {
		string strLevelComp = DelegateContainer.getsLevelCompleted ();
		int ilastLevelUnlocked = strLevelComp.Length - 1;
		for (int i = 1; i <= strLevelComp.Length - 1; i++) {
			if (strLevelComp [i] == '0') {
				ilastLevelUnlocked = i - 1;
				break;
			}
		}
		return ilastLevelUnlocked;
	}
}
