/*
 * Holds static delegate fields that act as a shared get/set channel for game settings and
 * progress, so code can read or change a value without a reference to the object that stores it.
 * Each setting is a pair of delegate types and static fields. A storing object adds its own
 * methods to those fields and later removes them. Until something subscribes, a field is null and
 * invoking it throws NullReferenceException, so callers depend on a subscriber being set up first.
 * If several handlers are added to a getter, invoking it runs all of them and returns the last
 * one's result.
 */
using UnityEngine;

public class DelegateContainer
{
    public delegate void SetplayerSelected( int _iSteerControlSelected );
  	public delegate int GetplayerSelected( );
  	public static GetplayerSelected getsSteerControlSelected;
    public static SetplayerSelected setSteerControlSelected;

    public delegate void SetplayerUnlockSelected( string _strPlayerUnlockStatus );
    public delegate string GetCarUnlockStatus( );
    public static GetCarUnlockStatus getCarUnlockStatus;
    public static SetplayerUnlockSelected setsCarUnlockStatus;

    public delegate void SetSoundStatus( bool _bIsSoundOn );
    public delegate bool GetSoundStatus( );
    public static GetSoundStatus getSoundStatus;
    public static SetSoundStatus setSoundStatus;

    public delegate void SetHighScore( int _iHighScore );
    public delegate int GetHighScore( );
    public static SetHighScore setHighScore;
    public static GetHighScore getHighScore;

    public delegate void SetScore( int _iScore );
    public delegate int GetScore( );
    public static SetScore setScore;
    public static GetScore getScore;

    public delegate void SetGemsCollected( int _iGemsCollected );
    public delegate int GetGemsCollected( );
    public static GetGemsCollected getGemsCollected;
    public static SetGemsCollected setGemsCollected;
    /// <summary>
    /// Uses the gems getter delegate type, not GetShieldCollected; both return int and take
    /// nothing, so subscribers must wrap their method as GetGemsCollected.
    /// </summary>
    public static GetGemsCollected getShieldCollected;

    public delegate void SetShieldCollected( int _iShieldCollected );
    public delegate int GetShieldCollected( );
    public static SetShieldCollected setShieldCollected;

    public delegate void SetLevelComplete( string _strLevelComplete );
    public delegate string GetLevelComplete( );
    public static SetLevelComplete setsLevelComplete;
    public static GetLevelComplete getsLevelCompleted;


    public delegate void SetTutoStatus( bool _bTutoStatus );
    public delegate bool GetTutoStatus( );
    public static GetTutoStatus getTutoStatus;
    public static SetTutoStatus setTutoStatus;

    public delegate void SetSteerControlSideIsLhs( bool _bIsLhs );
    public delegate bool GetSteerControlSideIsLhs( );
    /// <summary>
    /// Typed with the sound-status delegates, which have the same bool signature as the steer-side
    /// pair declared above; handlers must be created as GetSoundStatus and SetSoundStatus.
    /// </summary>
    public static GetSoundStatus getSteerControlSideIsLhs;
    public static SetSoundStatus setSteerControlSideIsLhs;

    public delegate void SetStarsAchieved( string _strStarsAchieveStatus );
    public delegate string GetStarsAchieved();
    public static SetStarsAchieved setStarsEarned;
    public static GetStarsAchieved getNoOfStars;

    public delegate void SetAchievementRetrived( string _strAchievementUnlocked );
    public delegate string GetAchievementRetrived();
    public static SetAchievementRetrived setAchievementRetrieved;
    public static GetAchievementRetrived getAchievementRetrieved;

    public delegate void SetAchievementRetrivedUploaded( string _strAchievementUnlockedUploaded );
    public delegate string GetAchievementRetrivedUploaded();
    public static SetAchievementRetrivedUploaded setAchievementRetrievedUploaded;
    public static GetAchievementRetrivedUploaded getAchievementRetrievedUploaded;

    public delegate string GetUserId();
    public static GetUserId getUserId;

    public delegate string GetInstallDate();
    public static GetInstallDate getInstallDate;
}
