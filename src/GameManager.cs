/*
 * Keeps one persistent object that moves saved settings and progress between Preferences and the
 * game's shared state. Awake creates the GameController and Preferences and at once copies every
 * saved value into DelegateContainer through its setters. From then on, each raise of
 * ActionContainer.mobjSaveData makes SaveData read the same values back through the getters and
 * store them, for as long as the component is enabled.
 */
using UnityEngine;

/// <summary>
/// The start of the game, in the first scene and kept across scene loads. It creates the
/// GameController, fills it from the saved Preferences, and writes every value back whenever
/// ActionContainer.mobjSaveData is raised.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Handed to the Preferences calls that take a salt.
    /// </summary>
    const string mstrSalt = "TruckParkingSalt";

    GameController mobjGameController;
    Preferences mobjPreferences;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        mobjGameController = new GameController();
        mobjGameController.Init();
        mobjPreferences = new Preferences();
        LoadData();
    }

    void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled or destroyed
        // manager from being called on save.
        ActionContainer.mobjSaveData += SaveData;
    }

    void OnDisable()
    {
        ActionContainer.mobjSaveData -= SaveData;
    }

    void LoadData()
    {
        DelegateContainer.setSteerControlSelected(mobjPreferences.SteerControlCode);
        DelegateContainer.setSteerControlSideIsLhs(mobjPreferences.SteerSideIsLhs);
        DelegateContainer.setSoundStatus(mobjPreferences.Sound);
        DelegateContainer.setTutoStatus(mobjPreferences.TutorialShown);
        // High score and gems are stored as text: a saved value that is not an integer makes
        // int.Parse throw, and the values after it are not loaded.
        DelegateContainer.setHighScore(int.Parse(mobjPreferences.GetHighScore(mstrSalt)));
        DelegateContainer.setGemsCollected(int.Parse(mobjPreferences.GetUserEarnedGems(mstrSalt)));
        DelegateContainer.setsLevelComplete(mobjPreferences.GetLevelUnlockStatus(mstrSalt));
        DelegateContainer.setsCarUnlockStatus(mobjPreferences.GetUserUnlockedCar(mstrSalt));
        DelegateContainer.setStarsEarned(mobjPreferences.GetStarsEarned(mstrSalt));
        DelegateContainer.setAchievementRetrieved(mobjPreferences.AchievementRetrieved);
        DelegateContainer.setAchievementRetrievedUploaded(mobjPreferences.AchievementRetrievedUploaded);
    }

    void SaveData()
    {
        mobjPreferences.SteerControlCode = DelegateContainer.getsSteerControlSelected();
        mobjPreferences.SteerSideIsLhs = DelegateContainer.getSteerControlSideIsLhs();
        mobjPreferences.Sound = DelegateContainer.getSoundStatus();
        mobjPreferences.TutorialShown = DelegateContainer.getTutoStatus();
        // Written back as text with ToString, the same form LoadData parses.
        mobjPreferences.SetHighScore(DelegateContainer.getHighScore().ToString(), mstrSalt);
        mobjPreferences.SetUserEarnedGems(DelegateContainer.getGemsCollected().ToString(), mstrSalt);
        mobjPreferences.SetLevelUnlockStatus(DelegateContainer.getsLevelCompleted(), mstrSalt);
        mobjPreferences.SetCarUnlockStatus(DelegateContainer.getCarUnlockStatus(), mstrSalt);
        mobjPreferences.SetStarsEarned(DelegateContainer.getNoOfStars(), mstrSalt);
        mobjPreferences.AchievementRetrieved = DelegateContainer.getAchievementRetrieved();
        mobjPreferences.AchievementRetrievedUploaded = DelegateContainer.getAchievementRetrievedUploaded();
    }
}
