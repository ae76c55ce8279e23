/*
 * Keeps Google Play Games achievements in step with two progress strings held by
 * DelegateContainer. When an earned-achievements string arrives, each position marked '1' there
 * but still '0' in the uploaded string fires a GameServices unlock and a Play Games unlock for the
 * matching ID. When Play Games confirms an unlock, the confirmed ID is mapped back to its index
 * and that position of the uploaded string is set to '1', so the next retrieval skips it. Handlers
 * are attached in Start and OnEnable, and all of them are removed in OnDestroy.
 */
using UnityEngine;
using Prime31;

public class Achievements : MonoBehaviour {

	/// <summary>
	/// The loop reads indexes 0 to miNoOfAchievements - 1 from both progress strings and from
	/// mstrAchievements, so all three need at least this many entries.
	/// </summary>
	int miNoOfAchievements = 8;

	//ACHIEVEMNTS
	private readonly string[] mstrAchievements = { "YOUR_ACHIEVEMENT_ID_1",
		"YOUR_ACHIEVEMENT_ID_2",
		"YOUR_ACHIEVEMENT_ID_3",
		"YOUR_ACHIEVEMENT_ID_4",
		"YOUR_ACHIEVEMENT_ID_5",
		"YOUR_ACHIEVEMENT_ID_6",
		"YOUR_ACHIEVEMENT_ID_7",
		"YOUR_ACHIEVEMENT_ID_8"
	};

	/// <summary>
	/// Static, so all instances share it; OnLoggedIn sets it and IsLoggedIn refreshes it from the
	/// plugin.
	/// </summary>
	private static bool mbIsPlayerLoggedIn = false;

	void Awake () {
	}
	void Start () {
		// Subscribed in Start rather than OnEnable, but still removed in OnDestroy.
		GPGManager.authenticationSucceededEvent += OnLoggedIn;

		PlayGameServices.enableDebugLog (false);
	}

	void OnEnable () {
		DelegateContainer.setAchievementRetrieved += OnAchievementRetrieved;

		GPGManager.unlockAchievementSucceededEvent += OnAchievementUploadSuccess;
		GPGManager.reloadDataForKeyFailedEvent += OnKeyFail;
		GPGManager.authenticationFailedEvent += OnKeyFail;
		GPGManager.licenseCheckFailedEvent += OnKeyFail;

	}

	void OnDestroy () {
		GPGManager.authenticationSucceededEvent -= OnLoggedIn;

		DelegateContainer.setAchievementRetrieved -= OnAchievementRetrieved;
		GPGManager.unlockAchievementSucceededEvent -= OnAchievementUploadSuccess;
		GPGManager.authenticationFailedEvent -= OnKeyFail;
		GPGManager.reloadDataForKeyFailedEvent -= OnKeyFail;
		GPGManager.licenseCheckFailedEvent -= OnKeyFail;
	}

	public void OnAchievementRetrieved (string strAchievementRetrieved) {
		// Example: retrieved "10100000" with uploaded "00100000" sends only index 0, because index
		// 2 is already marked as uploaded.
		for (int i = 0; i <= miNoOfAchievements - 1; i++) {
			// An empty uploaded string or a null retrieved string skips every index, and the null
			// check comes before any character is read.
			if ((DelegateContainer.getAchievementRetrievedUploaded () != string.Empty) 
				&& (strAchievementRetrieved != null)
				&& ((strAchievementRetrieved [i] == '1')
				&& (DelegateContainer.getAchievementRetrievedUploaded () [i] == '0'))) {
				SendAchievementRequest (i);
			}
		}
	}

	void MakeUserSignIn () {
		Debug.Log ("attempting silent notification ------------------------------------");
		PlayGameServices.attemptSilentAuthentication ();
	}

	/// <summary>
	/// Called only from the loop, so iIndex is 0 to 7; the switch position and the array position
	/// must name the same achievement.
	/// </summary>
	void SendAchievementRequest (int iIndex) {
		switch (iIndex) {
		case 0 :
			GetComponent<GameServices> ().UnlockAchievement1 ();
			break;
		case 1:
			GetComponent<GameServices>().UnlockAchievement2();
			break;
		case 2:
			GetComponent<GameServices>().UnlockAchievement3();
			break;
		case 3:
			GetComponent<GameServices>().UnlockAchievement4();
			break;
		case 4:
			GetComponent<GameServices>().UnlockAchievement5();
			break;
		case 5:
			GetComponent<GameServices>().UnlockAchievement6();
			break;
		case 6:
			GetComponent<GameServices>().UnlockAchievement7();
			break;
		case 7:
			GetComponent<GameServices>().UnlockAchievement8();
			break;
		}
		PlayGameServices.unlockAchievement(mstrAchievements [iIndex], true);
	}

	void OnKeyFail () {

	}

	void OnKeyFail (string strReason) {

	}

	bool IsLoggedIn () {
		mbIsPlayerLoggedIn = PlayGameServices.isSignedIn ();
		return mbIsPlayerLoggedIn;
	}

	/// <summary>
	/// Static, so it can be called without an instance; when not signed in it only starts a silent
	/// sign-in, and the caller must call again to see the list.
	/// </summary>
	internal static void ShowAchievements () {
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.showAchievements ();
			Debug.Log ("trying yo show the achievements for name ---------" + PlayGameServices.getLocalPlayerInfo ().name);
		}
		else {
			Debug.Log ("player is not signed in attempting one ");
			PlayGameServices.attemptSilentAuthentication ();
		}
	}

	void OnLoggedIn (string _strId) {
		mbIsPlayerLoggedIn = true;
	}

	void OnAchievementUploadSuccess (string strchievementId, bool bIsNewlyUploaded) {
		string str = DelegateContainer.getAchievementRetrievedUploaded ();
		int iId = 0;
		// Maps the confirmed ID back to its position in mstrAchievements, which is the same
		// position it has in the progress strings.
		if (strchievementId == mstrAchievements [0]) {
			iId = 0;
		} else if (strchievementId == mstrAchievements [1]) {
			iId = 1;
		} else if (strchievementId == mstrAchievements [2]) {
			iId = 2;
		} else if (strchievementId == mstrAchievements [3]) {
			iId = 3;
		} else if (strchievementId == mstrAchievements [4]) {
			iId = 4;
		} else if (strchievementId == mstrAchievements [5]) {
			iId = 5;
		} else if (strchievementId == mstrAchievements [6]) {
			iId = 6;
		} else if (strchievementId == mstrAchievements [7]) {
			iId = 7;
		} 
		// Remove then Insert replaces one character; for example "00000000" with iId 2 becomes
		// "00100000", so str must be longer than iId.
		str = str.Remove (iId, 1);
		str = str.Insert (iId, "1");
		DelegateContainer.setAchievementRetrievedUploaded (str);
	}


}
