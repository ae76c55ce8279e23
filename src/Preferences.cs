/*
 * Reads and writes player settings and progress as strings in Unity's PlayerPrefs, one key per
 * value. Every getter goes through GetPreferenceValue, and PlayerPrefs.GetString returns an empty
 * string for a key that was never set. Each getter therefore treats empty as not saved yet and
 * returns a default instead. Numbers and booleans are kept as text and converted on each read with
 * System.Convert. Some getters also write their default back on first read, which fixes the value
 * for later sessions.
 */
using UnityEngine;
using System;

public class Preferences
{
	const string mstrVibration = "Vibration";
	const string mstrSound = "Sound";
	const string mstrTutorial = "Tutorial";
	const string mstrHighScore = "HighScore";
	const string mstrUserCoins = "UserCoins";
	const string mstrUserGems = "UserGems";
	const string mstrLanguage = "Language";
	const string mstrCarUnlockStatus = "CarUnlock";
	const string mstrStarsEarned = "StarsEarned";

	const string mstrLevelUnlockStatus = "Level";
	const string mstrSteerControlSelected = "SteerControlCode";
	const string mstrPlayerPlayedGameCounter = "PlayerPlayedGameCounter";
	const string mstrUserAge = "UserAge";
	/// <summary>
	/// Holds the SteerSideIsLhs value. Keep the key text unchanged so existing saves are still
	/// found.
	/// </summary>
	const string mstrSteerSideLhs = "SteerSideIsRhs";

	const string mstrAchievementAchieved = "AchievementAchieved";
	const string mstrUserId = "UserId";
	const string mstrInstallDate = "InstallDate";
	const string mstrAchievementAchievedUploaded = "AchievementAchievedUploaded";
    const string mstrTodaysBest = "TodaysBest";

    public int SteerControlCode
	{
		// Convert.ToInt32 throws FormatException on non-numeric text.
		get{ string strValue = GetPreferenceValue(mstrSteerControlSelected);
			// An empty value means the key was never written; 2 is returned, matching
			// GameController's starting value for miSteerControlSelected.
			if( strValue == string.Empty )
				return 2;
			else
				return System.Convert.ToInt32( strValue );
		}
		set{
			// Stored as decimal text, e.g. 3 becomes "3", which the getter converts back.
			SetPreferenceValue(mstrSteerControlSelected,  System.Convert.ToString( value ));
		}
	}
	public int PlayerNoOfTimes
	{
		get{ 
			string strValue = GetPreferenceValue(mstrPlayerPlayedGameCounter);
			if( strValue == string.Empty )
				return 1;
			else
				return System.Convert.ToInt32( strValue );
		}
		set{
			SetPreferenceValue(mstrPlayerPlayedGameCounter,  System.Convert.ToString( value ));
		}
	}
	public int UserAge
	{
		get{
			string strValue = GetPreferenceValue(mstrUserAge);
			if( strValue == string.Empty )
				return 1;
			else
				return System.Convert.ToInt32( strValue );
		}
		set{
			SetPreferenceValue(mstrUserAge,  System.Convert.ToString( value ));
		}
	}
	public bool SteerSideIsLhs
	{
		get{ 
			string strSteerSide = GetPreferenceValue( mstrSteerSideLhs );
			// Stored as "True" or "False" by Convert.ToString. Convert.ToBoolean accepts either
			// case but throws FormatException on other text. Defaults to true when unset.
			if (strSteerSide == string.Empty )
				return true ;
			else
				return System.Convert.ToBoolean( strSteerSide );
		}
		set{
			SetPreferenceValue( mstrSteerSideLhs, System.Convert.ToString( value ));
		}
	}
	public string AchievementRetrieved 
	{
		get{ 
			string Value = GetPreferenceValue(mstrAchievementAchieved);
			// The default is returned but not saved, so the key stays unset until the setter runs.
			if( Value == string.Empty )
				return "0000000000000000000000000";
			else
				return Value;
		}
		set{ SetPreferenceValue( mstrAchievementAchieved, value ); }
	}
	public string UserId
	{
		get{ 
			string Value = GetPreferenceValue(mstrUserId);
			// On first read an id is generated and saved, so every later read, in this or a later
			// session, returns the same text.
			if( Value == string.Empty )
			{
				string strUserId = "User- " + UnityEngine.Random.Range( 0f, 100000000f );
				SetPreferenceValue( mstrUserId, strUserId );
				return strUserId;
			}
			else
				return Value;
		}
		set{ SetPreferenceValue( mstrUserId, value ); }
	}
	public string InstallDate
	{
		get{ 
			string Value = GetPreferenceValue(mstrInstallDate);
			// Saved on first read, so the stored date is the day this getter first ran, formatted
			// as a short date in the current culture; later reads return that saved text
			// unchanged.
			if( Value == string.Empty )
			{
				string strInstallDate =  ( System.DateTime.Today ).ToShortDateString();
				SetPreferenceValue( mstrInstallDate, strInstallDate );
				return strInstallDate;
			}
			else
				return Value;
		}
		set{ SetPreferenceValue( mstrInstallDate, value ); }
	}
	public string AchievementRetrievedUploaded
	{
		get{ 
			string Value = GetPreferenceValue(mstrAchievementAchievedUploaded);
			if( Value == string.Empty )
				return "0000000000000000000000000000000";
			else
				return Value;
		}
		set{ SetPreferenceValue( mstrAchievementAchievedUploaded, value ); }
	}
    public int TodaysBest
    {
        get
        {
            string Value = GetPreferenceValue( mstrTodaysBest );
            // 0 when unset; otherwise parsed, so non-numeric saved text throws FormatException.
            if (Value == string.Empty)
                return 0;
            else
                return Convert.ToInt32(Value);
        }
        set { SetPreferenceValue(mstrTodaysBest, value.ToString()); }
    }
	public string Language
	{
		get{ 
			string Value = GetPreferenceValue(mstrLanguage);
			// "0" is the language value returned when nothing was saved; it is not written back.
			return ( Value == string.Empty ) ? "0" : Value ;
		}
		set{ SetPreferenceValue( mstrLanguage, value); }
	}
	public bool Sound
	{
		get{ 
			string mStrSound = GetPreferenceValue( mstrSound );
			// An unset key is replaced by the text "True" before parsing, so sound starts on for a
			// new player.
			if (mStrSound == string.Empty )
			{
				mStrSound = System.Convert.ToString( true );
			}
			return System.Convert.ToBoolean( mStrSound );
		}
		set{ SetPreferenceValue(mstrSound, System.Convert.ToString( value ));}
	}
	public bool TutorialShown
	{
		get{ 
			string mStrTuto = GetPreferenceValue(mstrTutorial);
			// As with Sound, an unset key reads as true.
			if (mStrTuto == string.Empty )
			{
				mStrTuto = System.Convert.ToString( true );
			}
			return System.Convert.ToBoolean( mStrTuto );
		}
		set{ SetPreferenceValue( mstrTutorial, System.Convert.ToString( value ));}
	}

	public string GetHighScore(string _strSalt)
	{
		string mstrHighScorePref =  GetPreferenceValue(mstrHighScore);
		// On first read the high score key is written as "0" and "0" is returned; later reads
		// return the saved text as is, without parsing.
		if( mstrHighScorePref == string.Empty )
		{
			SetHighScore( System.Convert.ToString( 0 ) , _strSalt );
			return System.Convert.ToString( 0 );
		}
		else
			return mstrHighScorePref;
	}
	public void SetHighScore(string _strHighScore, string _strSalt)
	{
		SetPreferenceValue(mstrHighScore, _strHighScore );
	}

	public string GetUserEarnedCoins(string _strSalt)
	{
		string mstrUserCoinsPref =  GetPreferenceValue( mstrUserCoins );
		// Same first-read pattern as GetHighScore: "0" is saved and returned.
		if( mstrUserCoinsPref == string.Empty )
		{
			SetUserEarnedCoins( "0" , _strSalt );
			return "0";
		}
		else
			return mstrUserCoinsPref;
	}
	public void SetUserEarnedCoins(string _strEarnedCoins, string _strSalt)
	{
		SetPreferenceValue(mstrUserCoins, _strEarnedCoins );
	}
	
	
	public string GetUserEarnedGems(string _strSalt)
	{
		string mstrUserGemsPref =  GetPreferenceValue( mstrUserGems );
		if( mstrUserGemsPref == string.Empty )
		{
			SetUserEarnedGems( "0" , _strSalt );
			return "0";
		}
		else
			return mstrUserGemsPref;
	}
	public void SetUserEarnedGems(string _strEarnedGems, string _strSalt)
	{
		SetPreferenceValue(mstrUserGems, _strEarnedGems );
	}
	
	public void SetLevelUnlockStatus( string _strLevelComplete, string _strSalt )
	{
		SetPreferenceValue( mstrLevelUnlockStatus ,  _strLevelComplete);
	}
	public string GetLevelUnlockStatus(string _strSalt)
	{
		string mstrLevelUnlockStatusPref =  GetPreferenceValue(mstrLevelUnlockStatus );
		// Unlike the high score, coins and gems getters, this default is returned without being
		// saved.
		if( mstrLevelUnlockStatusPref == string.Empty )
			return  "1111000000000000000000000000000000000000000" ;
		else
			return mstrLevelUnlockStatusPref ;
	}
	public string GetUserUnlockedCar(string _strSalt)
	{
		string mstrCarUnlockStatusPref =  GetPreferenceValue(mstrCarUnlockStatus);
		if( mstrCarUnlockStatusPref == string.Empty )
			return "1100000000000000000000000000000";
		else
			return mstrCarUnlockStatusPref;
	}
	public void SetCarUnlockStatus(  string _strStatus, string _strSalt )
	{
		SetPreferenceValue( mstrCarUnlockStatus ,  _strStatus);
	}
	public string GetStarsEarned(string _strSalt)
	{
		string mstrStarsEarnedPref =  GetPreferenceValue(mstrStarsEarned);
		if( mstrStarsEarnedPref == string.Empty )
			return  "000000000000000000000000000000000";
		else
			return mstrStarsEarnedPref ;
	}
	public void SetStarsEarned( string _strStatus, string _strSalt )
	{
		SetPreferenceValue( mstrStarsEarned ,  _strStatus);
	}

	/// <summary>
	/// Passes the text and salt to EnDec.Decrypt and returns its result; the plain getters above do
	/// not call it.
	/// </summary>
	public string GetDecryptedPrefValue( string _strValueToDecrypt, string _strSalt)
	{
		return new EnDec().Decrypt( _strValueToDecrypt, _strSalt );
	}

	/// <summary>
	/// Writes the EnDec.Encrypt result under the key instead of the plain text.
	/// </summary>
	private void SetEncryptedPreferenceValue(string _strPrefName, string _strPrefValue , string _strSalt)
	{
		PlayerPrefs.SetString(_strPrefName, new EnDec().Encrypt( _strPrefValue, _strSalt ) );
	}

	/// <summary>
	/// Central read path for every property and getter; relies on PlayerPrefs.GetString returning
	/// an empty string for a missing key.
	/// </summary>
	public string GetPreferenceValue(string _strPrefName)
	{
		return PlayerPrefs.GetString(_strPrefName);
	}

	/// <summary>
	/// Writes only through PlayerPrefs.SetString; this class never calls PlayerPrefs.Save.
	/// </summary>
	private void SetPreferenceValue(string _strPrefName, string _strPrefValue )
	{
		PlayerPrefs.SetString(_strPrefName, _strPrefValue);
	}
}
