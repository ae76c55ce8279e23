/*
 * Changes this object's Image according to SwitchMode. OnEnable subscribes to mission start, adds
 * a click handler to the Button on this object or else a parent, and sets the initial look. Gears
 * mode picks the forward or reverse sprite from RCCMobileButtons.mbIsFwd. Sound mode shows
 * mspGearFwd when sound is on and mspGearRev when it is off. The three level modes enable or
 * disable the Image from the level-completed string at miLevelNo. Mission start forces the gear to
 * forward and refreshes the sprite.
 */
using UnityEngine;


using UnityEngine.UI;

public class SpriteSwitch : MonoBehaviour {


    /// <summary>
    /// LevelUI_Black and LevelNoBgBlack_img behave the same: the Image hides when position
    /// miLevelNo holds '0'. LevelLockImg does the reverse.
    /// </summary>
    enum meSwitchMode
    {
        Gears,
        sound,
        LevelUI_Black,
        LevelNoBgBlack_img,
        LevelLockImg
    }

    [SerializeField]
    meSwitchMode SwitchMode;

    /// <summary>
    /// In sound mode, this sprite also stands for sound on, and mspGearRev stands for sound off.
    /// </summary>
    [SerializeField]
    Sprite mspGearFwd;

    [SerializeField]
    Sprite mspGearRev;



    [SerializeField]
    int miLevelNo; // use for selecting level image

    void Awake () {

	}

    void OnEnable()
    {

        ActionContainer.mobjMissionStart += OnMissionStart;

        // Prefers a Button on this object. Otherwise it uses the nearest Button among the parents.
        if (this.gameObject.GetComponent<Button>() != null)
            gameObject.GetComponent<Button>().onClick.AddListener(() => { ListenerBtnClick(); });
        else
            gameObject.GetComponentInParent<Button>().onClick.AddListener(() => { ListenerBtnClick(); });


        SetupStartStatus();
    }




    void OnDisable () {

        // Only the mission subscription is removed here. The click listener added in OnEnable
        // stays on the Button.
        ActionContainer.mobjMissionStart -= OnMissionStart;

    }


    void SetupStartStatus()
    {
        switch (SwitchMode)
        {
            case meSwitchMode.Gears:
                // Gears mode reuses the click handler to set its first sprite.
                ListenerBtnClick();
                break;

            case meSwitchMode.sound:
                // The null check guards the delegate call. The click path, ListenerBtnClick, calls it
                // without this check.
                if (DelegateContainer.getSoundStatus != null && DelegateContainer.getSoundStatus())
                    gameObject.GetComponent<Image>().sprite = mspGearFwd;
                else
                    gameObject.GetComponent<Image>().sprite = mspGearRev;
                break;

            case meSwitchMode.LevelUI_Black:
                // For example, with miLevelNo 3, a '0' at position 3 hides the Image, and any
                // other character shows it.
                if (DelegateContainer.getsLevelCompleted()[miLevelNo] == '0')
                    gameObject.GetComponent<Image>().enabled = false;
                else
                    gameObject.GetComponent<Image>().enabled = true;
                break;

            case meSwitchMode.LevelLockImg:
                if (DelegateContainer.getsLevelCompleted()[miLevelNo] == '0')
                    gameObject.GetComponent<Image>().enabled = true;
                else
                    gameObject.GetComponent<Image>().enabled = false;
                break;

            case meSwitchMode.LevelNoBgBlack_img:
                if (DelegateContainer.getsLevelCompleted()[miLevelNo] == '0')
                    gameObject.GetComponent<Image>().enabled = false;
                else
                    gameObject.GetComponent<Image>().enabled = true;
                break;
        }
    }




    /// <summary>
    /// handles the image change of the images that are buttons
    /// </summary>
    void ListenerBtnClick()
    {
        // The level modes have no case here, so clicks leave their Image unchanged.
        switch (SwitchMode)
        {
            case meSwitchMode.Gears:
                if(RCCMobileButtons.mbIsFwd)
                    gameObject.GetComponent<Image>().sprite = mspGearFwd;
                else
                    gameObject.GetComponent<Image>().sprite = mspGearRev;

                break;
            case meSwitchMode.sound:
                if (DelegateContainer.getSoundStatus())
                    gameObject.GetComponent<Image>().sprite = mspGearFwd;
                else
                    gameObject.GetComponent<Image>().sprite = mspGearRev;
                break;
        }
    }


    void InitializeObjects()
    {
        DelegateContainer.getSoundStatus += OnSoundChange;
    }

    bool OnSoundChange()
    {
        return true;
    }

    /// <summary>
    /// if gear is fwd or rev then show corressponding img
    /// </summary>
    void SetGearStatus()
    {
        if (RCCMobileButtons.mbIsFwd)
            gameObject.GetComponent<Image>().sprite = mspGearFwd;
        else
            gameObject.GetComponent<Image>().sprite = mspGearRev;

    }

    /// <summary>
    /// when the game is started
    /// show gear control
    /// </summary>
    void OnMissionStart()
    {
        // Each mission starts in forward gear, and the sprite is updated to match.
        RCCMobileButtons.mbIsFwd = true;
        SetGearStatus();
    }
}
