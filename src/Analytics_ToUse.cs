/*
 * Sends Google Analytics events about the device, retention and level play. Start begins tracking,
 * records the install date on the first run, and then sends either a one-time batch of device
 * details or, on later runs, the days since install. It also flags the day 1, 7 and 30 milestones
 * once each. PlayerPrefs keys "SystemInfo", "installDate", "D1", "D7" and "D30" keep this one-time
 * state across sessions. The level methods, called through Analytics, and the quit handler report
 * times as one-minute buckets.
 */
using UnityEngine;
using System;

public class Analytics_ToUse : MonoBehaviour {
	/// <summary>
	/// Written by Analytics and sent when the app quits.
	/// </summary>
	public int lastLevelUnlocked;

	string userID;

	private string GameVersion = "1.0.4";

	void Start () {
		GoogleAnalytics.StartTracking ();
		userID = SystemInfo.deviceUniqueIdentifier;
		SystemInformation ();

		MiscellaneousInfo ();
	}

	void SystemInformation () {
		// Uses a category per device, so events group by user.
		string logCategoryGeneral = "05_Rtn_"+userID;
		// Called before the SystemInfo check, so on the first run installDate is stored before it
		// is read for the Install Date event.
		int userAge = UserDaysInGame();

		// A missing key reads as an empty string, so the batch is sent once per install, and the
		// else branch runs on every later launch.
		if (PlayerPrefs.GetString ("SystemInfo") == string.Empty) {
			PlayerPrefs.SetString("SystemInfo","Collected");
			GoogleAnalytics.Client.SendEventHit(logCategoryGeneral,"Game Version", GameVersion, -1);
			GoogleAnalytics.Client.SendEventHit(logCategoryGeneral,"Install Date", PlayerPrefs.GetString ("installDate"), -1);
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "deviceModel", SystemInfo.deviceModel, -1);
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "deviceName", SystemInfo.deviceName, -1); // device name
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "deviceType", SystemInfo.deviceType.ToString(), -1); // device type
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "graphicsDeviceID", SystemInfo.graphicsDeviceID.ToString(), SystemInfo.graphicsDeviceID); // graphics device ID. This together with vendor ID can be used to determine device model on Android. These values will be the same for different models of the same platform.
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "graphicsDeviceVendorID", SystemInfo.graphicsDeviceVendorID.ToString(), SystemInfo.graphicsDeviceVendorID);
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "graphicsDeviceName", SystemInfo.graphicsDeviceName, -1);
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "graphicsDeviceVendor", SystemInfo.graphicsDeviceVendor,-1);
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "graphicsDeviceVersion",SystemInfo.graphicsDeviceVersion,-1 );

			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "graphicsShaderLevel",SystemInfo.graphicsShaderLevel.ToString(),SystemInfo.graphicsShaderLevel );
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "graphicsMemorySize",SystemInfo.graphicsMemorySize.ToString () + "MB",SystemInfo.graphicsMemorySize );
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "systemMemorySize",SystemInfo.systemMemorySize.ToString () + "MB",SystemInfo.systemMemorySize );

			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "systemLanguage", Application.systemLanguage.ToString(), -1);  //user system language
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "operatingSystem",SystemInfo.operatingSystem,-1 );
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "processorType",SystemInfo.processorType,-1 );
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "processorCount",SystemInfo.processorCount.ToString(),SystemInfo.processorCount );

			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "supportsAccelerometer", (SystemInfo.supportsAccelerometer ? "true" : "false"),(SystemInfo.supportsAccelerometer ? 1 : 0));
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "supportsLocationService", (SystemInfo.supportsLocationService ? "true" : "false"),(SystemInfo.supportsLocationService ? 1 : 0));
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "supportsVibration", (SystemInfo.supportsVibration ? "true" : "false"),(SystemInfo.supportsVibration ? 1 : 0));
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "supportsRenderTextures", (SystemInfo.supportsRenderTextures ? "true" : "false"),(SystemInfo.supportsRenderTextures ? 1 : 0));
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "supportsImageEffects", (SystemInfo.supportsImageEffects ? "true" : "false"),(SystemInfo.supportsImageEffects ? 1 : 0));
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "supportsShadows", (SystemInfo.supportsShadows ? "true" : "false"),(SystemInfo.supportsShadows ? 1 : 0));
		} 
		else {
			GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "User Age",userAge.ToString(),-1);
		}
	}

	void OnApplicationQuit () {
		string logCategoryGeneral = "05_Rtn_" + userID; 
		// The cast applies before the division, so this is integer division; for example 150.7 s
		// gives 150 / 60 = 2, which becomes "2-3 Min".
		int time = (int) Time.realtimeSinceStartup / 60;
		string st = time +"-" +(time+1)+ " Min";
		GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "Time", st, -1);
		// The same minute bucket is also logged under a shared category, not a per-device one.
		GoogleAnalytics.Client.SendEventHit ("01_Miscellaneous","Loyality", st, -1);
		GoogleAnalytics.Client.SendEventHit (logCategoryGeneral, "Last Unlocked Level", lastLevelUnlocked.ToString(),-1);
	}

	int UserDaysInGame () {
		DateTime current = DateTime.Now;
		// The first call stores DateTime.ToBinary as a string and returns 0.
		if(PlayerPrefs.GetString("installDate")==string.Empty) {
			PlayerPrefs.SetString("installDate",DateTime.Now.ToBinary().ToString());
		}
		else
		{
			// Convert.ToInt64 throws if the stored value is not numeric.
			long temp = Convert.ToInt64(PlayerPrefs.GetString("installDate"));
			DateTime installedDate = DateTime.FromBinary(temp);
			TimeSpan difference = current.Subtract(installedDate);
			// Days counts whole days only, so 1 day and 23 hours gives 1.
			return difference.Days;
		}
		return 0;

	}

	void MiscellaneousInfo () {

		// Each milestone is sent once per install; a user whose first launch after install is on
		// day 8 sends D1 and D7 in the same run.
		if (UserDaysInGame () >= 1 && PlayerPrefs.GetString ("D1") == string.Empty) {
			PlayerPrefs.SetString ("D1","1");
			GoogleAnalytics.Client.SendEventHit("01_Miscellaneous","LTV", "D1", -1);
		}

		if (UserDaysInGame () >= 7 && PlayerPrefs.GetString ("D7") == string.Empty ) {
			PlayerPrefs.SetString("D7","1");
			GoogleAnalytics.Client.SendEventHit("01_Miscellaneous","LTV", "D7", -1);
		}

		if (UserDaysInGame () >= 30 && PlayerPrefs.GetString ("D30") == string.Empty ) {
			PlayerPrefs.SetString ("D30","1");
			GoogleAnalytics.Client.SendEventHit("01_Miscellaneous","LTV", "D30", -1);
		}
	}

	public void LevelFailed(int Level, int time, bool replay) {

		string logCategoryLevel = "04_Egmnt_" + Level; 
		// For example, time 3 becomes "3-4 Min".
		string st = time +"-" +(time+1)+ " Min";
		GoogleAnalytics.Client.SendEventHit(logCategoryLevel, "Level Failed", st,-1); 
		// bool.ToString gives "True" or "False", so the label reads, for example, "Replay-True".
		GoogleAnalytics.Client.SendEventHit(logCategoryLevel, "Level Failed", "Replay-" + replay.ToString(),-1);
	}

	public void LevelCompleted(int Level, int time, bool next) {
		string logCategoryLevel = "04_Egmnt_" + Level; 
		string st = time +"-" +(time+1)+ " Min";
		GoogleAnalytics.Client.SendEventHit(logCategoryLevel, "Level Completed",st,-1); 
		GoogleAnalytics.Client.SendEventHit(logCategoryLevel,"Level Completed","Next-" + next.ToString(),-1);
	}

	public void LevelLeft(int Level, int time) {
		string logCategoryLevel = "04_Egmnt_" + Level; 
		string st = time +"-" +(time+1)+ " Min";
		GoogleAnalytics.Client.SendEventHit(logCategoryLevel, "Level Left",st,-1); 
	}

}
