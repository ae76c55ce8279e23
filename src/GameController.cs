/*
 * Stores the current game settings and progress in memory and exposes them through the static
 * delegate fields of DelegateContainer. Init subscribes a getter and setter method of this
 * instance to each delegate pair, and Destroy removes the same methods. Removal works with freshly
 * built delegates because C# delegates compare equal when target and method match. Most values
 * live in static fields, so every instance shares them and they survive Destroy; the steer side,
 * stars, achievement strings, user id and install date are per-instance fields. Nothing here reads
 * or writes saved data, so the defaults below hold until a setter is called.
 */
using UnityEngine;

public class GameController 
{
	/// <summary>
	/// Read and written directly through the class name; no delegate in Init exposes it.
	/// </summary>
	internal static float mfDistanceTravalled;
	/// <summary>
	/// Starting values that the getters return until the matching setter delegate is invoked.
	/// </summary>
	private static int miHighScore = 10;
	private static int miScore;
	/// <summary>
	/// Kept as a float although the delegates pass int: SetGemsCollected widens the int and
	/// GetGemsCollected truncates it back, so whole numbers up to 16,777,216 round-trip exactly.
	/// </summary>
	private static float mfGemsCollected;
    private static int miTodaysHighScore;
	private static int miSteerControlSelected = 2;
	private static int miShieldCollected = 200;
	private static string mstrCharUnlockStatus ="11000000000000000";
	private static string mstrLevelUnlockStatus ="11000000000000000";

    internal static bool mbIsRocketOn;
    private static bool mbIsSoundOn;
    private static bool mbIsTutoOn;
	internal static bool mbIsDied;
	internal static bool mbIsPaused;
	/// <summary>
	/// Instance fields, unlike the statics above: a second GameController starts again from these
	/// defaults, and its getters return its own copies.
	/// </summary>
	private bool mbIsLhs = true;
	internal static bool mbIsVibrationOn;
	private string mstrStarsAchieved = "0000000000000000000000000";
	private string mstrAchievementUnlocled = "0000000000000000000000000";
	private string mstrAchievementUnlocledUploaded = "0000000000000000000000000";
	/// <summary>
	/// Returned as-is by GetUserId and GetInstallDate; no setter is wired for either, so these
	/// values never change through the delegates.
	/// </summary>
	private string mstrUserId = "UserId";
	private string mstrInstallDate = "InstallDate";
    	
	/// <summary>
	/// Must run before any DelegateContainer getter or setter is invoked, since the fields are null
	/// until subscribed. Calling it twice on one instance adds each method twice: setters then run
	/// twice, and getters still return this instance's value.
	/// </summary>
	internal void Init()
	{
		DelegateContainer.getsSteerControlSelected += new DelegateContainer.GetplayerSelected(this.GetsDriveControlSelectedMethod );
		DelegateContainer.setSteerControlSelected += new DelegateContainer.SetplayerSelected(this.SetsDriveControlSelectedMethod );

		DelegateContainer.getCarUnlockStatus += new DelegateContainer.GetCarUnlockStatus(this.GetPlayerUnlockStatus );
		DelegateContainer.setsCarUnlockStatus += new DelegateContainer.SetplayerUnlockSelected(this.SetsPlayerUnlockMethod );

		DelegateContainer.getHighScore += new DelegateContainer.GetHighScore(this.GetHighScore );
		DelegateContainer.setHighScore += new DelegateContainer.SetHighScore(this.SetHighScore );

        DelegateContainer.getScore += new DelegateContainer.GetScore(this.GetScore );
        DelegateContainer.setScore += new DelegateContainer.SetScore(this.SetScore );

		DelegateContainer.getGemsCollected += new DelegateContainer.GetGemsCollected(this.GetGemsCollected );
		DelegateContainer.setGemsCollected += new DelegateContainer.SetGemsCollected(this.SetGemsCollected );
		DelegateContainer.setShieldCollected += new DelegateContainer.SetShieldCollected(this.SetShieldCollected );
		// The shield getter is wrapped as GetGemsCollected because that is the field's declared
		// type; the wrapped method still returns miShieldCollected.
		DelegateContainer.getShieldCollected += new DelegateContainer.GetGemsCollected(this.GetShieldCollected );

		DelegateContainer.getSoundStatus += new DelegateContainer.GetSoundStatus(this.GetSoundStatus );
		DelegateContainer.setSoundStatus += new DelegateContainer.SetSoundStatus(this.SetSoundStatus );

		DelegateContainer.getTutoStatus += new DelegateContainer.GetTutoStatus(this.GetTutoStatus );
		DelegateContainer.setTutoStatus += new DelegateContainer.SetTutoStatus(this.SetTutoStatus );

		DelegateContainer.getsLevelCompleted += new DelegateContainer.GetLevelComplete(this.GetLevelUnlockStatus );
		DelegateContainer.setsLevelComplete += new DelegateContainer.SetLevelComplete(this.SetsLevelUnlockMethod );

		// Wrapped in the sound-status delegate types to match how the steer-side fields are
		// declared; the methods are the steer getter and setter.
		DelegateContainer.getSteerControlSideIsLhs += new DelegateContainer.GetSoundStatus(this.GetSteerIsLhs );
		DelegateContainer.setSteerControlSideIsLhs += new DelegateContainer.SetSoundStatus(this.SetSteerIsLhs );

		DelegateContainer.getNoOfStars += new DelegateContainer.GetStarsAchieved(this.GetStarsAchieved );
		DelegateContainer.setStarsEarned += new DelegateContainer.SetStarsAchieved(this.SetStarsAchieved );

		DelegateContainer.getAchievementRetrieved += new DelegateContainer.GetAchievementRetrived(this.GetAchievementUnlocked );
		DelegateContainer.setAchievementRetrieved += new DelegateContainer.SetAchievementRetrived(this.SetAchievementUnlocked );

		DelegateContainer.getAchievementRetrievedUploaded += new DelegateContainer.GetAchievementRetrivedUploaded(this.GetAchievementUnlockedUpload );
		DelegateContainer.setAchievementRetrievedUploaded += new DelegateContainer.SetAchievementRetrivedUploaded(this.SetAchievementUnlockedUploaded );

		DelegateContainer.getUserId += new DelegateContainer.GetUserId(this.GetUserId );
		DelegateContainer.getInstallDate += new DelegateContainer.GetInstallDate(this.GetInstallDate );

	}
	/// <summary>
	/// Unsubscribes every pair that Init added, in a different order, which does not matter for
	/// removal. Removing a delegate that was never added leaves the field unchanged, so calling
	/// Destroy without Init does not throw. The static values stay as they were, so a later Init on
	/// a new instance sees the same score, sound and unlock state.
	/// </summary>
	internal void Destroy()
	{
		DelegateContainer.getTutoStatus -= new DelegateContainer.GetTutoStatus(this.GetTutoStatus );
		DelegateContainer.setTutoStatus -= new DelegateContainer.SetTutoStatus(this.SetTutoStatus );

		DelegateContainer.getsSteerControlSelected -= new DelegateContainer.GetplayerSelected(this.GetsDriveControlSelectedMethod );
		DelegateContainer.setSteerControlSelected -= new DelegateContainer.SetplayerSelected(this.SetsDriveControlSelectedMethod );
		
		DelegateContainer.getCarUnlockStatus -= new DelegateContainer.GetCarUnlockStatus(this.GetPlayerUnlockStatus );
		DelegateContainer.setsCarUnlockStatus -= new DelegateContainer.SetplayerUnlockSelected(this.SetsPlayerUnlockMethod );
		
		DelegateContainer.getSoundStatus -= new DelegateContainer.GetSoundStatus(this.GetSoundStatus );
		DelegateContainer.setSoundStatus -= new DelegateContainer.SetSoundStatus(this.SetSoundStatus );

		DelegateContainer.getHighScore -= new DelegateContainer.GetHighScore(this.GetHighScore );
		DelegateContainer.setHighScore -= new DelegateContainer.SetHighScore(this.SetHighScore );

        DelegateContainer.getScore -= new DelegateContainer.GetScore(this.GetScore );
        DelegateContainer.setScore -= new DelegateContainer.SetScore(this.SetScore );

		DelegateContainer.getGemsCollected -= new DelegateContainer.GetGemsCollected(this.GetGemsCollected );
		DelegateContainer.setGemsCollected -= new DelegateContainer.SetGemsCollected(this.SetGemsCollected );
		DelegateContainer.setShieldCollected -= new DelegateContainer.SetShieldCollected(this.SetShieldCollected );
		DelegateContainer.getShieldCollected -= new DelegateContainer.GetGemsCollected(this.GetShieldCollected );

		DelegateContainer.getsLevelCompleted -= new DelegateContainer.GetLevelComplete(this.GetLevelUnlockStatus );
		DelegateContainer.setsLevelComplete -= new DelegateContainer.SetLevelComplete(this.SetsLevelUnlockMethod );

		DelegateContainer.getAchievementRetrieved -= new DelegateContainer.GetAchievementRetrived(this.GetAchievementUnlocked );
		DelegateContainer.setAchievementRetrieved -= new DelegateContainer.SetAchievementRetrived(this.SetAchievementUnlocked );

		DelegateContainer.getAchievementRetrievedUploaded -= new DelegateContainer.GetAchievementRetrivedUploaded(this.GetAchievementUnlockedUpload );
		DelegateContainer.setAchievementRetrievedUploaded -= new DelegateContainer.SetAchievementRetrivedUploaded(this.SetAchievementUnlockedUploaded );

		DelegateContainer.getSteerControlSideIsLhs -= new DelegateContainer.GetSoundStatus(this.GetSteerIsLhs );
		DelegateContainer.setSteerControlSideIsLhs -= new DelegateContainer.SetSoundStatus(this.SetSteerIsLhs );

		DelegateContainer.getNoOfStars -= new DelegateContainer.GetStarsAchieved(this.GetStarsAchieved );
		DelegateContainer.setStarsEarned -= new DelegateContainer.SetStarsAchieved(this.SetStarsAchieved );

		DelegateContainer.getUserId -= new DelegateContainer.GetUserId(this.GetUserId );
		DelegateContainer.getInstallDate -= new DelegateContainer.GetInstallDate(this.GetInstallDate );

    }
	/// <summary>
	/// Each getter and setter below reads or writes one field; they are private and reached only
	/// through the delegates registered in Init.
	/// </summary>
	private int GetsDriveControlSelectedMethod()
	{
		return miSteerControlSelected;
	}
	private void SetsDriveControlSelectedMethod( int _iSteerControlSelected )
	{
		miSteerControlSelected = _iSteerControlSelected;
	}
	/// <summary>
	/// Returns the stored string reference; the setters store whatever the caller passes, including
	/// null, with no length check against the default pattern.
	/// </summary>
	private string GetPlayerUnlockStatus()
	{
		return mstrCharUnlockStatus;
	}
	private void SetsPlayerUnlockMethod( string _strPlayerUnlockStatus )
	{
		mstrCharUnlockStatus = _strPlayerUnlockStatus;
	}
	private string GetLevelUnlockStatus()
	{
		return mstrLevelUnlockStatus;
	}
	private bool GetSteerIsLhs()
	{
		return mbIsLhs;
	}
	private void SetStarsAchieved( string _strNoOfStarsStatus )
	{
		mstrStarsAchieved = _strNoOfStarsStatus;
	}
	private string GetStarsAchieved()
	{
		return mstrStarsAchieved;
	}
	private void SetSteerIsLhs( bool _bIsLhs )
	{
		mbIsLhs = _bIsLhs ;
	}
	private string GetAchievementUnlocked()
	{
		return mstrAchievementUnlocled;
	}
	private void SetAchievementUnlocked( string _strAchievementUnlocked )
	{
		mstrAchievementUnlocled = _strAchievementUnlocked;
	}
	private string GetAchievementUnlockedUpload()
	{
		return mstrAchievementUnlocledUploaded;
	}
	private string GetUserId()
	{
		return mstrUserId;
	}
	private string GetInstallDate()
	{
		return mstrInstallDate;
	}
	private void SetAchievementUnlockedUploaded( string _strAchievementUnlockedUploaded )
	{
		mstrAchievementUnlocledUploaded = _strAchievementUnlockedUploaded;
	}
	private void SetsLevelUnlockMethod( string _strLevelUnlockStatus )
	{
		mstrLevelUnlockStatus = _strLevelUnlockStatus;
	}
    private void SetSoundStatus( bool _bIsSoundOn )
	{
		mbIsSoundOn = _bIsSoundOn;
	}
	private bool GetSoundStatus()
	{
		return mbIsSoundOn ;
	}
	private void SetTutoStatus( bool _bIsTutoOn )
	{
		mbIsTutoOn = _bIsTutoOn;
	}
	private bool GetTutoStatus()
	{
		return mbIsTutoOn ;
	}
	/// <summary>
	/// No comparison with the current value: the caller decides whether a new score beats the
	/// stored one.
	/// </summary>
	private void SetHighScore( int _iHighScore )
	{
		miHighScore = _iHighScore;
	}
	private int GetHighScore()
	{
		return miHighScore;
	}
	private void SetScore( int _iScore )
	{
		miScore = _iScore;
	}
	private int GetScore()
	{
		return miScore;
	}
    private void SetTodaysHighScore( int _iTodaysHighScore )
    {
        miTodaysHighScore = _iTodaysHighScore;
    }
    private int GetTodaysHighScore()
    {
        return miTodaysHighScore;
    }
	private void SetGemsCollected( int _iGemsCollected )
	{
		mfGemsCollected = _iGemsCollected;
	}
	/// <summary>
	/// Example: after SetGemsCollected(42), mfGemsCollected is 42.0f and this returns 42.
	/// </summary>
	private int GetGemsCollected()
	{
		return (int)mfGemsCollected;
	}
	private void SetShieldCollected( int _iShieldCollected )
	{
		miShieldCollected = _iShieldCollected;
	}
	private int GetShieldCollected()
	{
		return miShieldCollected ;
	}
	
}
