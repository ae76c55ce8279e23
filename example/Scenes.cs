/*
 * Builds every scene of the game from code for the host. Register gives Host.AddScene a builder
 * for each scene name, and the order of those calls is the build order, so Start is index 0, Home
 * 1, CarSelection 2, LevelSelection 3, and Level_1 to Level_20 are 4 to 23. Each builder creates
 * objects with Make, adds the game's components, fills their private serialized fields by name
 * through Set and wires buttons with Button; every scene after Start also gets the shared canvas
 * from Common. Car prefabs are built once by CarPrefabs and reused by every scene that needs them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Prime31;

/// <summary>
/// The host's part of the scenes: builds each one in code, in build order, from the game's own
/// components with their serialized fields set and their buttons wired to their listeners, as the
/// Unity editor's scene files would. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
    internal const int miCarCount = 5;
    /// <summary>
    /// Also sizes LevelCompleteText's list to 21 entries, so it can be indexed by level number from
    /// 0 to 20.
    /// </summary>
    internal const int miLevelCount = 20;
    const string mstrStoreLink = "https://play.google.com/store/apps/details?id=com.example.truckracing";

    /// <summary>
    /// Filled on the first CarPrefabs call and kept in this static field across scene loads, so
    /// later scenes get the same prefab objects.
    /// </summary>
    static GameObject[] mobjCarPrefabs;

    public static void Register()
    {
        Host.AddScene("Start", BuildStart);
        Host.AddScene("Home", BuildHome);
        Host.AddScene("CarSelection", BuildCarSelection);
        Host.AddScene("LevelSelection", BuildLevelSelection);
        for (int i = 1; i <= miLevelCount; i++)
            Host.AddScene("Level_" + i, BuildLevel);
    }

    static void BuildStart()
    {
        // The start scene gets the event hubs but not Common, so it has no GUI canvas or panels.
        Hubs();
        GameObject _objManager = Make("GameManager");
        _objManager.AddComponent<GameManager>();
        AudioSource _objMusic = _objManager.AddComponent<AudioSource>();
        _objMusic.clip = new AudioClip("menu_music", 120f);
        _objMusic.loop = true;
        // MenuAudio is handed the looping music source that sits on the same object as
        // GameManager.
        Set(_objManager.AddComponent<MenuAudio>(), "mobjMenuAudioSource", _objMusic);
        Set(Make("LoadFirstScene").AddComponent<LoadFirstScene>(), "mstrFirstScene", "Home");
    }

    static void BuildHome()
    {
        Common(false);
        GameObject _objHome = Make("HomeUi");
        HomeUi _objUi = _objHome.AddComponent<HomeUi>();
        Set(_objUi, "mstrRateUsLink", mstrStoreLink);
        Set(_objUi, "mstrMoreGamesLink", "https://play.google.com/store/apps/developer?id=Example+Games");
        // The download button's listener belongs to this child DownloadGameMgr, not to HomeUi.
        DownloadGameMgr _objDownload = Make("DownloadGameMgr", _objHome).AddComponent<DownloadGameMgr>();
        Set(_objDownload, "mstrGameLink", "https://play.google.com/store/apps/details?id=com.example.truckdriving");
        // HomeUi receives the eight button objects in this order.
        Set(_objUi, "mobjBtns", new[]
        {
            Button("Play", _objHome, _objUi.ListenerPlayBtn),
            Button("Settings", _objHome, _objUi.ListenerSettingsBtn),
            Button("RateUs", _objHome, _objUi.ListenerRateUsBtn),
            Button("MoreGames", _objHome, _objUi.ListenerMoreGamesBtn),
            Button("Achievements", _objHome, _objUi.ListenerShowAchievemets),
            Button("Share", _objHome, _objUi.ListenerSharetn),
            Button("ShareGPlus", _objHome, _objUi.ListenerShareGPlusBtn),
            Button("DownloadGame", _objHome, _objDownload.ListenerDownloadGame),
        });
    }

    static void BuildCarSelection()
    {
        Common(false);
        // HomeUi is present here with an empty button array, so its mobjBtns is never null in this
        // scene.
        Set(Make("HomeUi").AddComponent<HomeUi>(), "mobjBtns", new GameObject[0]);
        GameObject _objCamera = Make("CarCamera", null, "MainCamera");
        _objCamera.AddComponent<Camera>();
        foreach (GameObject _objPrefab in CarPrefabs())
            UnityEngine.Object.Instantiate(_objPrefab).transform.position = new Vector3(0, 0, 10);
        GameObject _objUi = Make("CarSelectionUi");
        GameObject _objLock = Make("Lock", _objUi);
        _objLock.AddComponent<Image>();
        Text _objLockText = Make("LockText", _objUi).AddComponent<Text>();
        SelectCar _objSelect = _objCamera.AddComponent<SelectCar>();
        _objCamera.AddComponent<CamCarShowcase>();
        Button("Previous", _objUi, _objSelect.ListenerPreviousBtn);
        Button("Next", _objUi, _objSelect.ListenerNextBtn);
        // The Select button is kept so its SelectText child can be made and handed to SelectCar
        // below.
        GameObject _objSelectBtn = Button("Select", _objUi, _objSelect.ListenerSelectBtn);
        Set(_objSelect, "LockImg", _objLock);
        Set(_objSelect, "mobjLockTxt", _objLockText);
        Set(_objSelect, "mobjSelectBtnText", Make("SelectText", _objSelectBtn).AddComponent<Text>());
    }

    static void BuildLevelSelection()
    {
        Common(false);
        GameObject _objCamera = Make("LevelCamera", null, "MainCamera");
        _objCamera.AddComponent<Camera>();
        // Three camera stops 20 units apart along x.
        Set(_objCamera.AddComponent<LevelsCam>(), "mobjMovePositions",
            new[] { new Vector3(0, 5, -10), new Vector3(20, 5, -10), new Vector3(40, 5, -10) });
        Set(Make("HomeUi").AddComponent<HomeUi>(), "mobjBtns", new GameObject[0]);
        GameObject _objUi = Make("LevelSelectionUi");
        LevelSelection _objSelection = _objUi.AddComponent<LevelSelection>();
        // Only ten level buttons are built, though twenty level scenes are registered.
        for (int i = 1; i <= 10; i++)
        {
            // A per-pass copy is needed because all closures share the for variable i, which is 11
            // when the loop ends; without it every button would load level 11.
            int _iLevel = i;
            GameObject _objBtn = Button("Level" + i, _objUi, () => _objSelection.ListenerLoadScene(_iLevel));
            GameObject _objNumber = Make("Level" + i + "Number", _objBtn);
            _objNumber.AddComponent<Text>();
            Set(_objNumber.AddComponent<ShowLevelStatus>(), "miLevelNo", i);
            GameObject _objStars = Make("Level" + i + "Stars", _objBtn);
            // Using i here works because ToArray runs the lambda at once, while i still holds this
            // pass's level.
            GameObject[] _objStarList = Enumerable.Range(1, 3).Select(s => Make("Level" + i + "Star" + s, _objStars)).ToArray();
            StarsAchievedHelper _objHelper = _objStars.AddComponent<StarsAchievedHelper>();
            Set(_objHelper, "mobjStars", _objStarList);
            Set(_objHelper, "mobjConfetti", new ParticleSystem[0]);
            // Enum fields are given as names, which Set parses, here into the helper's display
            // mode.
            Set(_objHelper, "meStartDisplayMode", "LevelSelect");
            Set(_objHelper, "miLevel", i);
            GameObject _objLock = Make("Level" + i + "Lock", _objBtn);
            _objLock.AddComponent<Image>();
            SpriteSwitch _objSwitch = _objLock.AddComponent<SpriteSwitch>();
            Set(_objSwitch, "SwitchMode", "LevelLockImg");
            Set(_objSwitch, "miLevelNo", i);
        }
        // CamNext and CamPrev get no click listener, only an AppearOrNot component and the click
        // sound.
        Set(Button("CamNext", _objUi, null).AddComponent<AppearOrNot>(), "meDecideMode", "LevelNextBtn");
        Set(Button("CamPrev", _objUi, null).AddComponent<AppearOrNot>(), "meDecideMode", "LevelPreBtn");
    }

    static void BuildLevel()
    {
        GUIListener _objGui = Common(true);
        GameObject _objInput = Make("Input", null, "Input");
        // Only the Canvas component is disabled; the object stays active, so the Pause button
        // under it can still be found and tapped. It is built without the click sound.
        _objInput.AddComponent<Canvas>().enabled = false;
        Button("Pause", _objInput, _objGui.ListenerPauseBtn, false);
        Make("MainCamera", null, "MainCamera").AddComponent<Camera>();
        GameObject _objTruckCam = Make("TruckCamera");
        _objTruckCam.AddComponent<Camera>();
        _objTruckCam.AddComponent<TruckCam>();
        GameObject _objTerrain = Make("Terrain");
        _objTerrain.AddComponent<Terrain>();
        _objTerrain.AddComponent<Terrainsettings>();
        Make("Ground").AddComponent<Collider>();

        GameObject _objBay = Make("Bay");
        _objBay.transform.position = new Vector3(0, 0, 30);
        // The bay's collider is a trigger, so a touch between the bay and a car sends
        // OnTriggerEnter to both.
        _objBay.AddComponent<Collider>().isTrigger = true;
        _objBay.AddComponent<ParkController>();
        for (int i = 1; i <= 3; i++)
        {
            GameObject _objWall = Make("Wall" + i, _objBay);
            _objWall.AddComponent<Collider>();
            // Walls are plain colliders numbered 1 to 3 through miWallNo, so touching one sends
            // OnCollisionEnter.
            Set(_objWall.AddComponent<Wall_Parking>(), "miWallNo", i);
        }
        GameObject _objObstacle = Make("Obstacle");
        _objObstacle.transform.position = new Vector3(5, 0, 10);
        _objObstacle.AddComponent<Collider>();
        for (int i = 1; i <= 2; i++)
        {
            GameObject _objPiece = Make("Piece" + i, _objObstacle);
            // The two kinematic pieces sit at local heights 1 and 2 above the obstacle at (5, 0,
            // 10).
            _objPiece.transform.localPosition = new Vector3(0, i, 0);
            _objPiece.AddComponent<Rigidbody>().isKinematic = true;
            _objPiece.AddComponent<Collider>();
        }
        // DynamicObstable is added only once both pieces already exist under the obstacle.
        _objObstacle.AddComponent<DynamicObstable>();

        GameObject _objScore = Make("Scoreboard", null, "Scoreboard");
        _objScore.AddComponent<Text>();
        _objScore.AddComponent<ScoreDisplay>();
        GameObject _objTimerHolder = Make("TimerHolder");
        GameObject _objTimerLeft = Make("TimerLeft");
        _objTimerLeft.transform.localPosition = new Vector3(-300, 500, 0);
        GameObject _objTimerRight = Make("TimerRight");
        _objTimerRight.transform.localPosition = new Vector3(300, 500, 0);
        GameObject _objTimer = Make("Timer", _objTimerHolder);
        _objTimer.AddComponent<Text>();
        Timer _objTimerScript = _objTimer.AddComponent<Timer>();
        Set(_objTimerScript, "mobjParentPos1", _objTimerLeft.transform);
        // Timer gets the two anchors, 600 units apart at (-300, 500) and (300, 500).
        Set(_objTimerScript, "mobjParentPos2", _objTimerRight.transform);

        GameObject _objSounds = Make("LevelSounds");
        AudioSource _objAmbient = _objSounds.AddComponent<AudioSource>();
        _objAmbient.clip = new AudioClip("countryside_ambience", 60f);
        Set(_objSounds.AddComponent<LevelSounds>(), "mobjAmbientAudioSource", _objAmbient);

        // The pool receives the same cached prefab array as the car selection scene.
        Make("Pools").AddComponent<MakePoolsAndDataset>().mobjCars = CarPrefabs();
        SpawnPlayerInLevel _objSpawn = Make("Spawner").AddComponent<SpawnPlayerInLevel>();
        // The car spawns at z = -20, 50 units short of the bay at z = 30.
        _objSpawn.mobjCarSpawnPos = new Vector3(0, 0, -20);
        Make("MissionControl").AddComponent<MissionControl_Paking>();
    }

    /// <summary>
    /// What every scene after the first holds: the event hubs, the GUI canvas with its ten panels,
    /// the ad, analytics and achievement objects, and the click sound.
    /// </summary>
    static GUIListener Common(bool _bIsLevel)
    {
        // Every scene but Start gets its hubs here; BuildStart makes its own.
        Hubs();
        GameObject _objClick = Make("ClickSound", null, "AudioSource");
        _objClick.AddComponent<AudioSource>().clip = new AudioClip("click", 0.2f);

        GameObject _objCanvas = Make("GUI");
        _objCanvas.AddComponent<Canvas>();
        GUIListener _objGui = _objCanvas.AddComponent<GUIListener>();

        // Only PauseMenu, Died and LevelDone get TweenUpToDown; the other seven panels have no
        // slide.
        GameObject _objPause = Panel("PauseMenu", _objCanvas, true);
        Button("Resume", _objPause, _objGui.ListenerResumeBtn);
        Button("Restart", _objPause, _objGui.ListenerRestartBtn);
        Button("MainMenu", _objPause, _objGui.ListenerMainMenuBtn);
        Button("PauseSettings", _objPause, _objGui.ListenerSettingsBtn);
        SoundButton("PauseSound", _objPause, _objGui);

        GameObject _objDied = Panel("Died", _objCanvas, true);
        Button("DiedRestart", _objDied, _objGui.ListenerRestartDieBtn);
        Button("DiedMainMenu", _objDied, _objGui.ListenerMainMenuDieBtn);

        GameObject _objDone = Panel("LevelDone", _objCanvas, true);
        Button("DoneRestart", _objDone, _objGui.ListenerRestartLevelDoneBtn);
        Button("DoneMainMenu", _objDone, _objGui.ListenerMainMenuLevelDoneBtn);
        GameObject _objNext = Button("Next", _objDone, _objGui.ListenerNextLevelBtn);
        if (_bIsLevel)
        {
            // Only level scenes get NextAppear, which is handed the LevelDone panel's Next button.
            AppearOrNot _objAppear = Make("NextAppear", _objDone).AddComponent<AppearOrNot>();
            Set(_objAppear, "meDecideMode", "nextBtn");
            Set(_objAppear, "mobjNextBtn", _objNext);
        }
        GameObject _objStars = Make("Stars", _objDone);
        GameObject[] _objStarList = Enumerable.Range(1, 3).Select(i => Make("Star" + i, _objStars)).ToArray();
        for (int i = 0; i < 3; i++)
        {
            iTweenScale _objScale = _objStarList[i].AddComponent<iTweenScale>();
            _objScale.mfAnimTime = 0.5f;
            // Stars grow to scale 1 over 0.5 seconds with delays of 0, 0.2 and 0.4, one after
            // another.
            _objScale.mfDelay = 0.2f * i;
            _objScale.mfTargetScale = 1f;
        }
        ParticleSystem[] _objConfetti = Enumerable.Range(1, 3).Select(i => Make("Confetti" + i, _objStars).AddComponent<ParticleSystem>()).ToArray();
        StarsAchievedHelper _objHelper = _objStars.AddComponent<StarsAchievedHelper>();
        Set(_objHelper, "mobjStars", _objStarList);
        Set(_objHelper, "mobjConfetti", _objConfetti);
        Set(_objHelper, "meStartDisplayMode", "LevelComplete");
        GameObject _objCompleteText = Make("CompleteText", _objDone);
        _objCompleteText.AddComponent<Text>();
        Set(_objCompleteText.AddComponent<LevelCompleteText>(), "LevelComplete_txt",
            Enumerable.Range(0, miLevelCount + 1).Select(i => "Level " + i + " parked!").ToArray());

        GameObject _objConfirm = Panel("Confirm", _objCanvas, false);
        Button("Yes", _objConfirm, _objGui.ListenerYesBtn);
        Button("No", _objConfirm, _objGui.ListenerNoBtn);

        Panel("Loading", _objCanvas, false);

        GameObject _objMsg = Panel("MsgBox", _objCanvas, false);
        Make("MsgText", _objMsg).AddComponent<Text>();
        Button("Ok", _objMsg, _objGui.ListenerMsgOkBtn);

        GameObject _objSettings = Panel("Settings", _objCanvas, false);
        SoundButton("Sound", _objSettings, _objGui);
        Button("PrivacyPolicy", _objSettings, _objGui.ListenerPrivacyPolicy);
        ControlButtons(_objSettings, _objGui);

        // The Settings panel and the ControlSettings panel each get their own set of control
        // buttons and their own SettingControls.
        ControlButtons(Panel("ControlSettings", _objCanvas, false), _objGui);

        GameObject _objUnlock = Panel("UnlockMsg", _objCanvas, false);
        UnlockCarMsgBoxHelper _objUnlockHelper = _objUnlock.AddComponent<UnlockCarMsgBoxHelper>();
        // Button returns the new object, so each one is built, wired and handed to the helper in
        // one step.
        Set(_objUnlockHelper, "mobjSelectBtn", Button("SelectUnlockedCar", _objUnlock, _objGui.ListenerUnlockSelectCarBtn));
        Set(_objUnlockHelper, "mobjRateUsCenterBtn", Button("RateUsCenter", _objUnlock, _objGui.ListenerRateUsBtn));
        Set(_objUnlockHelper, "mobjRateUsRightBtn", Button("RateUsRight", _objUnlock, _objGui.ListenerRateUsBtn));
        foreach (GameObject _objPrefab in CarPrefabs())
            Make(_objPrefab.name + "(Clone)", _objUnlock, "Cars");

        GameObject _objPolicy = Panel("PrivacyPolicy", _objCanvas, false);
        // The policy link button passes a fixed address to ListenerPrivacyPolicy, which the
        // Settings panel calls with no argument.
        Button("PolicyLink", _objPolicy, () => _objGui.ListenerPrivacyPolicy("https://www.example.com/privacy-policy"));

        GameObject _objAds = Make("Advertisement");
        _objAds.AddComponent<Advertisement>();
        _objAds.AddComponent<AdManager>();
        GameObject _objAnalytics = Make("Analytics");
        _objAnalytics.AddComponent<Analytics>();
        _objAnalytics.AddComponent<Analytics_ToUse>();
        GameObject _objAchievements = Make("Achievements");
        _objAchievements.AddComponent<Achievements>();
        _objAchievements.AddComponent<GameServices>();
        return _objGui;
    }

    static void Hubs()
    {
        Make("GUIActions").AddComponent<GUIActions>();
        Make("ActionContainer").AddComponent<ActionContainer>();
    }

    /// <summary>The arrow, gyro and wheel choices, the side choices, and their ticks.</summary>
    static void ControlButtons(GameObject _objPanel, GUIListener _objGui)
    {
        // Control codes are 0 for arrows, 1 for gyro and 2 for wheel; Left passes true and Right
        // false.
        Button("Arrows", _objPanel, () => _objGui.ListenerControlChange(0));
        Button("Gyro", _objPanel, () => _objGui.ListenerControlChange(1));
        Button("Wheel", _objPanel, () => _objGui.ListenerControlChange(2));
        Button("Left", _objPanel, () => _objGui.ListenerSteerSideChange(true));
        Button("Right", _objPanel, () => _objGui.ListenerSteerSideChange(false));
        SettingControls _objControls = _objPanel.AddComponent<SettingControls>();
        foreach (string _strTick in new[] { "SteerTick", "GyroTick", "Lhs", "Rhs" })
            Set(_objControls, "mobj" + _strTick, Make(_strTick, _objPanel).AddComponent<Image>());
    }

    static void SoundButton(string _strName, GameObject _objParent, GUIListener _objGui)
    {
        GameObject _objBtn = Button(_strName, _objParent, _objGui.ListenerSoundBtn);
        _objBtn.AddComponent<Image>();
        SpriteSwitch _objSwitch = _objBtn.AddComponent<SpriteSwitch>();
        Set(_objSwitch, "SwitchMode", "sound");
        // The sound-on and sound-off sprites go into the fields named mspGearFwd and mspGearRev.
        Set(_objSwitch, "mspGearFwd", new Sprite("sound_on"));
        Set(_objSwitch, "mspGearRev", new Sprite("sound_off"));
    }

    /// <summary>
    /// The five cars, as prefabs: a body with its controller, wheels and the carriage it loads.
    /// </summary>
    static GameObject[] CarPrefabs()
    {
        if (mobjCarPrefabs != null)
            return mobjCarPrefabs;
        mobjCarPrefabs = new GameObject[miCarCount];
        for (int i = 0; i < miCarCount; i++)
        {
            GameObject _objCar = Make("Truck" + (i + 1));
            _objCar.AddComponent<Rigidbody>().isKinematic = true;
            _objCar.AddComponent<Collider>();
            RCCCarControllerV2 _objController = _objCar.AddComponent<RCCCarControllerV2>();
            // The controller is switched off on the prefab, both canControl and enabled, so copies
            // start without driving.
            _objController.canControl = false;
            _objController.enabled = false;
            _objCar.AddComponent<TagSetter>();
            _objCar.AddComponent<ReposSelf>();
            Make("Body", _objCar).AddComponent<Collider>();
            for (int w = 1; w <= 4; w++)
            {
                GameObject _objWheel = Make("Wheel" + w, _objCar);
                // Wheel 1 sits at (-1, 0, 2), 2 at (1, 0, 2), 3 at (-1, 0, -2) and 4 at (1, 0,
                // -2): even numbers on the right, the first two in front.
                _objWheel.transform.localPosition = new Vector3(w % 2 == 0 ? 1 : -1, 0, w <= 2 ? 2 : -2);
                _objWheel.AddComponent<WheelCollider>();
                _objWheel.AddComponent<ReposSelf>();
            }
            GameObject _objCarriage = Make("Carriage", _objCar);
            _objCarriage.transform.localPosition = new Vector3(0, 2, -1);
            _objCarriage.AddComponent<Rigidbody>();
            _objCarriage.AddComponent<Collider>();
            _objCarriage.AddComponent<Carriage_4X4>();
            // Whatever Host.Asset returns is cached and handed out as the prefab.
            mobjCarPrefabs[i] = Host.Asset(_objCar);
        }
        return mobjCarPrefabs;
    }

    static GameObject Panel(string _strTag, GameObject _objCanvas, bool _bSlides)
    {
        // Name and tag are the same string, which Program's panel list and PrintState rely on.
        GameObject _objPanel = Make(_strTag, _objCanvas, _strTag);
        if (_bSlides)
            _objPanel.AddComponent<TweenUpToDown>();
        return _objPanel;
    }

    /// <summary>A button wired to its listener; menu buttons also click (in a level, pausing stays silent).</summary>
    static GameObject Button(string _strName, GameObject _objParent, UnityAction _actListener, bool _bClicks = true)
    {
        GameObject _objBtn = Make(_strName, _objParent);
        Button _objButton = _objBtn.AddComponent<Button>();
        // A null listener leaves the button with no listener at all.
        if (_actListener != null)
            _objButton.onClick.AddListener(_actListener);
        if (_bClicks)
            _objBtn.AddComponent<SoundPlayer>();
        return _objBtn;
    }

    static GameObject Make(string _strName, GameObject _objParent = null, string _strTag = null)
    {
        GameObject _obj = new GameObject(_strName);
        if (_objParent != null)
            _obj.transform.SetParent(_objParent.transform, false);
        if (_strTag != null)
            _obj.tag = _strTag;
        return _obj;
    }

    /// <summary>Sets a serialized field as the Inspector does; enum fields take the value's name.</summary>
    static void Set(object _objTarget, string _strField, object _objValue)
    {
        FieldInfo _objField = null;
        // Walks up the base types because GetField does not return private fields declared on a
        // base class.
        for (Type t = _objTarget.GetType(); _objField == null && t != null; t = t.BaseType)
            _objField = t.GetField(_strField, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // Enum values arrive as names and are parsed here, e.g. "LevelSelect" into
        // StarsAchievedHelper's display-mode enum.
        if (_objField.FieldType.IsEnum)
            _objValue = Enum.Parse(_objField.FieldType, (string)_objValue);
        _objField.SetValue(_objTarget, _objValue);
    }
}
