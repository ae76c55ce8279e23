/*
 * Plays the menus from a launch with given saved lines and checks what each step prints. This
 * covers open screens and panels, texts, images, audio, analytics, opened links and saved values.
 * Play puts the launch output at s[0] and each step after it, so the first tap is s[1].
 */
using Xunit;

/// <summary>What a player does in the menus, each played from the start.</summary>
public class MenuTests
{
    [Fact]
    public void PlayGoesToCarSelection()
    {
        using (Game g = new Game())
            Assert.Contains("== CarSelection | open: none", g.Play("tap Play")[1]);
    }

    [Fact]
    public void SettingsHideTheHomeButtonsUntilTheBackKeyClosesThem()
    {
        using (Game g = new Game())
        {
            string[] s = g.Play("tap Settings", "inspect Play", "key escape", "inspect Play");

            Assert.Contains("open: Settings", s[1]);
            Assert.Contains("no active object Play", s[2]);
            Assert.Contains("open: none", s[3]);
            Assert.Contains("HomeUi/Play: active True", s[4]);
        }
    }

    [Fact]
    public void SoundTogglesTheSettingMusicSpriteAndClicks()
    {
        using (Game g = new Game())
        {
            // With sound off, the Arrows tap a second later makes no sound, so nothing plays at
            // s[6]. Turning sound back on restarts the menu music, and that tap itself plays the
            // click.
            string[] s = g.Play("tap Settings", "tap Sound", "inspect Sound", "wait 1", "tap Arrows", "show",
                "tap Sound", "inspect Sound", "show");

            Assert.Contains("sprite=sound_off", s[3]);
            Assert.Contains("audio playing: \n", s[6]);
            Assert.Contains("sprite=sound_on", s[8]);
            Assert.Contains("audio playing: menu_music, click", s[9]);
        }
    }

    [Fact]
    public void ControlsMoveTheTicksLogAndReachTheCarAndTimerInALevel()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // Changing controls from the pause menu inside a level logs the choice and updates the
            // spawned truck at once. Choosing the right side puts the timer holder at (-300, 500,
            // 0).
            string[] s = g.Play(Game.ToLevel(2, "tap Pause", "tap PauseSettings", "tap Gyro", "inspect GyroTick", "inspect SteerTick",
                "tap Right", "inspect Rhs", "inspect TimerHolder", "inspect Truck1(Clone)", "tap Arrows", "inspect Truck1(Clone)"));

            Assert.Contains("Analytics: 02_GamePlay | Control | Gyro | 1", s[6]);
            Assert.Contains("Image: enabled=True", s[7]);
            Assert.Contains("Image: enabled=False", s[8]);
            Assert.Contains("Image: enabled=True", s[10]);
            Assert.Contains("position (-300.00, 500.00, 0.00)", s[11]);
            Assert.Contains("useAccelerometerForSteer=True steeringWheelControl=False", s[12]);
            // Arrows turns off both the accelerometer and the steering wheel.
            Assert.Contains("useAccelerometerForSteer=False steeringWheelControl=False", s[14]);
        }
    }

    [Fact]
    public void PrivacyPolicyOpensOverSettingsAndTheBackKeyClosesOnlyIt()
    {
        using (Game g = new Game())
        {
            string[] s = g.Play("tap Settings", "tap PrivacyPolicy", "tap PolicyLink", "key escape", "key escape");

            Assert.Contains("open: Settings, PrivacyPolicy", s[2]);
            Assert.Contains("OpenURL: https://www.example.com/privacy-policy", s[3]);
            // EndsWith, after trimming the trailing newline, makes sure PrivacyPolicy is no longer
            // listed after Settings.
            Assert.EndsWith("open: Settings", s[4].TrimEnd());
            Assert.Contains("open: none", s[5]);
        }
    }

    [Fact]
    public void LinksOpenRateUsMoreGamesShareAndPlayGamesShare()
    {
        using (Game g = new Game())
        {
            string[] s = g.Play("tap RateUs", "tap MoreGames", "tap Share", "tap ShareGPlus", "tap DownloadGame");

            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.truckracing", s[1]);
            Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Games", s[2]);
            Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.truckracing", s[3]);
            Assert.Contains("PlayGameServices: share \"I am playing Truck Driving Simulator 2016 !\"", s[4]);
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.truckdriving", s[5]);
        }
    }

    [Fact]
    public void AchievementsSignInSilentlyFirstThenShowTheList()
    {
        using (Game g = new Game())
        {
            // The first tap only signs in; the list shows on the second tap, empty since nothing
            // is unlocked.
            string[] s = g.Play("tap Achievements", "tap Achievements");

            Assert.Contains("PlayGameServices: signed in", s[1]);
            Assert.DoesNotContain("achievements unlocked", s[1]);
            Assert.Contains("PlayGameServices: achievements unlocked []", s[2]);
        }
    }

    [Fact]
    public void ExitConfirmShowsTheExitAdNoClosesItAndYesSavesAndQuits()
    {
        using (Game g = new Game())
        {
            // The 11-second wait lets the exit interstitial show on the first escape; No closes
            // the box, and a second escape reopens it. Yes quits, so the final show prints
            // nothing: the launch plus five steps make six entries, and the defaults are saved.
            string[] s = g.Play("wait 11", "key escape", "tap No", "key escape", "tap Yes", "show");

            Assert.Contains("Chartboost: interstitial shown [onExit]", s[2]);
            Assert.Contains("open: Confirm", s[2]);
            Assert.Contains("open: none", s[3]);
            Assert.Contains("open: Confirm", s[4]);
            Assert.Equal(6, s.Length);
            Assert.Contains("Level=1111000000000000000000000000000000000000000", g.Saved());
        }
    }

    [Fact]
    public void CarSelectionOpensOnTheLastUnlockedCarWrapsLocksAndChooses()
    {
        using (Game g = new Game("CarUnlock=1110000000000000000000000000000"))
        {
            // With CarUnlock 111, Truck1 and Truck2 are open, and the camera starts on Truck2, the
            // last unlocked. Next shows Truck3, locked until level 8, and Select leaves the player
            // on CarSelection. Three more Nexts pass Truck4 and Truck5 and wrap to Truck1.
            // Previous wraps back to Truck5, then Next and Select take Truck1 on to level
            // selection.
            string[] s = g.Play("tap Play", "inspect CarCamera", "tap Next", "show", "tap Select", "tap Next", "tap Next",
                "tap Next", "inspect CarCamera", "tap Previous", "inspect CarCamera", "tap Next", "tap Select");

            Assert.Contains("mobjGoTarget=Truck2(Clone)", s[2]);
            Assert.Contains("position (0.00, 2.00, 4.00)", s[2]);
            Assert.Contains("text CarSelectionUi/LockText: Complete level 8 to unlock", s[4]);
            Assert.Contains("text CarSelectionUi/Select/SelectText: Locked", s[4]);
            Assert.Contains("== CarSelection", s[5]);
            Assert.Contains("mobjGoTarget=Truck1(Clone)", s[9]);
            Assert.Contains("mobjGoTarget=Truck5(Clone)", s[11]);
            Assert.Contains("Analytics: 02_GamePlay | Vehicles | Truck1(Clone) | 1", s[13]);
            Assert.Contains("== LevelSelection", s[13]);
        }
    }

    [Fact]
    public void LevelSelectionShowsNumbersStarsAndLocksAndLoadsOnlyUnlockedLevels()
    {
        using (Game g = new Game("StarsEarned=020000000000000000000000000000000"))
        {
            // Level 1, saved with two stars, shows Star2 but not Star3. Level 4 is locked under
            // the default flags, so its number is hidden, its lock image is on, and tapping it
            // opens the locked message. The level camera, inspected after two-second waits, moves
            // 20 along x per CamNext. After a CamPrev at 0 and three quick CamNexts it stands at
            // 40, not 60.
            string[] s = g.Play("tap Play", "tap Select", "show", "inspect Level1Star2", "inspect Level1Star3", "inspect Level4Lock",
                "tap Level4", "show", "tap Ok", "tap CamNext", "wait 2", "inspect LevelCamera", "tap CamPrev", "wait 2",
                "inspect LevelCamera", "tap CamPrev", "tap CamNext", "tap CamNext", "tap CamNext", "wait 2", "inspect LevelCamera", "tap Level3");

            Assert.Contains("text LevelSelectionUi/Level3/Level3Number: 3", s[3]);
            Assert.DoesNotContain("Level4Number", s[3]);
            Assert.Contains("Level1Star2: active True", s[4]);
            Assert.Contains("no active object Level1Star3", s[5]);
            Assert.Contains("Image: enabled=True", s[6]);
            Assert.Contains("text GUI/MsgBox/MsgText: Level locked ", s[8]);
            Assert.Contains("== LevelSelection | open: MsgBox", s[8]);
            Assert.Contains("position (20.00, 5.00, -9.00)", s[12]);
            Assert.Contains("position (0.00, 5.00, -9.00)", s[15]);
            Assert.Contains("position (40.00, 5.00, -9.00)", s[21]);
            Assert.Contains("== Level_3", s[22]);
        }
    }

    [Fact]
    public void ComingSoonAboveLevelNine()
    {
        // Level 10 gives the coming-soon message rather than the locked one, although its flag is
        // off too.
        using (Game g = new Game())
            Assert.Contains("text GUI/MsgBox/MsgText: Stay tuned ! Coming Soon ", g.Play("tap Play", "tap Select", "tap Level10", "show")[4]);
    }

    [Fact]
    public void BackKeyClosesTheTopPanelThenGoesBackThroughTheMenus()
    {
        using (Game g = new Game())
        {
            // Level4 is locked, so its tap opens the message box; the first escape closes that,
            // and the next two go back one screen each.
            string[] s = g.Play("tap Play", "tap Select", "tap Level4", "key escape", "key escape", "key escape");

            Assert.Contains("== LevelSelection | open: none", s[4]);
            Assert.Contains("== CarSelection | open: none", s[5]);
            Assert.Contains("== Home | open: none", s[6]);
        }
    }

    [Fact]
    public void ProgressSavedByTheBackKeyInALevelSurvivesARestart()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // The same Game's second Play relaunches from the preferences the escape wrote, so
            // level 4 now shows its number and level 3 its third star.
            g.Play(Game.ToLevel(3, "wait 1", "touch Bay", "tap Next", "key escape"));
            string[] s = g.Play("tap Play", "tap Select", "show", "inspect Level3Star3");

            Assert.Contains("text LevelSelectionUi/Level4/Level4Number: 4", s[3]);
            Assert.Contains("Level3Star3: active True", s[4]);
        }
    }
}
