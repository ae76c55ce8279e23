/*
 * Plays single levels through Game, each reached from Home by ToLevel, and asserts on what every
 * step printed and on the saved preferences. Play returns the launch output first and then one
 * entry per step, and ToLevel adds three steps, so the first step given lands at s[4]. Tests that
 * read Saved end with a key escape in the level first.
 */
using System.Linq;
using Xunit;

/// <summary>What a player does in a level, each played from Home.</summary>
public class LevelTests
{
    const string mstrAllLevels = "Level=1111111111111111111111111111111111111111111";

    [Fact]
    public void LevelStartSpawnsTheCarOnWithTheSavedModeAndShowsTheTutorialOnce()
    {
        // No Tutorial line, so the tutorial panel (ControlSettings) opens; SteerControlCode 1 is
        // the gyro choice, hence the accelerometer on and the wheel off.
        using (Game g = new Game("SteerControlCode=1", "HighScore=7"))
        {
            string[] s = g.Play(Game.ToLevel(1, "inspect Truck1(Clone)", "wait 2", "show", "key escape", "wait 2", "show",
                "tap Pause", "tap Restart"));

            Assert.Contains("== Level_1 | open: ControlSettings", s[3]);
            Assert.Contains("isKinematic=False", s[4]);
            Assert.Contains("canControl=True runEngineAtAwake=True engineRunning=True useAccelerometerForSteer=True steeringWheelControl=False", s[4]);
            // The timer still reads 0:49 after two seconds because time does not run while the
            // tutorial is open; it starts after the escape, hence 0:47 below, while the saved
            // HighScore of 7 does not reach the scoreboard.
            Assert.Contains("text TimerHolder/Timer: 0:49", s[6]);
            Assert.Contains("text Scoreboard: 0", s[6]);
            Assert.Contains("time scale: 1", s[9]);
            Assert.Contains("audio playing: countryside_ambience", s[9]);
            Assert.Contains("text TimerHolder/Timer: 0:47", s[9]);
            // Restarting does not show the tutorial a second time.
            Assert.Contains("== Level_1 | open: none", s[11]);
        }
    }

    [Fact]
    public void ParkingOpensLevelDoneWithStarsConfettiAndTextAndUnlocksTheNextLevel()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // The stars go to index 3 of StarsEarned, and finishing level 3 sets the Level flag at
            // index 4, so the four default flags become five.
            string[] s = g.Play(Game.ToLevel(3, "wait 5", "touch Bay", "wait 1", "show", "inspect Star2", "inspect Confetti2",
                "tap Next", "key escape"));

            Assert.Contains("open: LevelDone", s[5]);
            Assert.Contains("text GUI/LevelDone/CompleteText: Level 3 parked!", s[7]);
            Assert.Contains("Star2: active True", s[8]);
            Assert.Contains("ParticleSystem: loop=False isPlaying=True", s[9]);
            Assert.Contains("StarsEarned=000300000000000000000000000000000\n", g.Saved());
            Assert.Contains("Level=1111100000000000000000000000000000000000000\n", g.Saved());
        }
    }

    [Fact]
    public void FinishingLevelFourUnlocksTheSecondCarWhichTheNextLevelSpawns()
    {
        using (Game g = new Game("Tutorial=False", "Level=1111100000000000000000000000000000000000000"))
        {
            // CarUnlock starts from its default 11; finishing level 4 sets index 2, Truck2's slot,
            // so level 5 spawns Truck2 as the player, and achievement 1 is marked at index 0.
            string[] s = g.Play(Game.ToLevel(4, "touch Bay", "tap SelectUnlockedCar", "tap Next", "inspect Truck2(Clone)", "key escape"));

            Assert.Contains("open: LevelDone, UnlockMsg", s[4]);
            Assert.Contains("GameServices: achievement 1 recorded", s[4]);
            Assert.Contains("== Level_5", s[6]);
            Assert.Contains("Truck2(Clone): active True, tag Player", s[7]);
            Assert.Contains("CarUnlock=1110000000000000000000000000000\n", g.Saved());
            Assert.Contains("AchievementAchieved=1000000000000000000000000\n", g.Saved());
        }
    }

    [Fact]
    public void EachAchievementIsUploadedOnceAndMarkedUploaded()
    {
        using (Game g = new Game("Tutorial=False", mstrAllLevels, "StarsEarned=033330000000000000000000000000000"))
        {
            // Stars saved for levels 1 to 4, plus level 5's, earn achievement 5, which is uploaded
            // and marked at index 4 of both strings; level 6's finish (s[6]) uploads nothing more.
            string[] s = g.Play(Game.ToLevel(5, "touch Bay", "tap Next", "touch Bay", "tap Next", "key escape"));

            Assert.Contains("PlayGameServices: achievement unlocked YOUR_ACHIEVEMENT_ID_5", s[4]);
            Assert.DoesNotContain("achievement unlocked", s[6]);
            Assert.Contains("AchievementAchieved=0000100000000000000000000\n", g.Saved());
            Assert.Contains("AchievementAchievedUploaded=0000100000000000000000000000000\n", g.Saved());
        }
    }

    [Fact]
    public void AWallOrRunningOutOfTimeFailsTheLevelAndStopsTheTimer()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // The wall at 5 seconds stops the timer at 0:44, which still shows three seconds
            // later, and the later bay touch no longer completes the level. After DiedRestart, a
            // 51-second wait runs out the 49-second clock and fails at 0:00. Nothing writes level
            // flags, so Saved has no Level line.
            string[] s = g.Play(Game.ToLevel(2, "wait 5", "touch Wall1", "touch Bay", "wait 3", "show", "key escape", "tap DiedRestart", "wait 51", "show"));

            Assert.Contains("open: Died", s[5]);
            Assert.DoesNotContain("LevelDone", s[6]);
            Assert.Contains("text TimerHolder/Timer: 0:44", s[8]);
            Assert.DoesNotContain("Level=", g.Saved());
            Assert.Contains("open: Died", s[11]);
            Assert.Contains("text TimerHolder/Timer: 0:00", s[12]);
        }
    }

    [Fact]
    public void AFallenCarriageTurnsThreeStarsIntoTwo()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // With two stars, Star1 shows and Star2 stays off, whereas the three-star finish in
            // the parking test shows Star2.
            string[] s = g.Play(Game.ToLevel(2, "touch Carriage Ground", "touch Bay", "wait 1", "inspect Star1", "inspect Star2", "tap Next", "key escape"));

            Assert.Contains("Star1: active True", s[7]);
            Assert.Contains("no active object Star2", s[8]);
            Assert.Contains("StarsEarned=002000000000000000000000000000000\n", g.Saved());
        }
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndResumesRestartsOrGoesHome()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // Pausing at 2 seconds freezes time, volume and the timer at 0:47. Sound turned off in
            // the pause menu keeps the volume at 0 after Resume and saves Sound=False. The first
            // escape reopens the pause menu (s[13]). Restart sets the timer back to 0:49, and
            // MainMenu goes Home with no menu music while sound is off.
            string[] s = g.Play(Game.ToLevel(2, "wait 2", "tap Pause", "wait 2", "show", "tap PauseSound", "inspect PauseSound", "show",
                "tap Resume", "show", "key escape", "key escape", "wait 3", "tap Pause", "tap Restart", "show", "tap Pause", "tap MainMenu", "show"));

            Assert.Contains("open: PauseMenu", s[5]);
            Assert.Contains("time scale: 0  volume: 0", s[7]);
            Assert.Contains("text TimerHolder/Timer: 0:47", s[7]);
            Assert.Contains("sprite=sound_off", s[9]);
            Assert.Contains("time scale: 0  volume: 0", s[10]);
            Assert.Contains("time scale: 1  volume: 0", s[12]);
            Assert.Contains("open: PauseMenu", s[13]);
            Assert.Contains("Sound=False", g.Saved());
            Assert.Contains("text TimerHolder/Timer: 0:49", s[18]);
            Assert.Contains("== Home", s[20]);
            Assert.DoesNotContain("menu_music", s[21]);
        }
        using (Game g = new Game("Tutorial=False"))
            Assert.Contains("audio playing: menu_music", g.Play(Game.ToLevel(2, "tap Pause", "tap MainMenu", "show"))[6]);
    }

    [Fact]
    public void DiedAndLevelDonePanelsRestartGoHomeOrGoOnUntilLevelTwenty()
    {
        using (Game g = new Game("Tutorial=False", mstrAllLevels))
        {
            string[] s = g.Play(Game.ToLevel(9, "touch Wall2", "tap DiedMainMenu"));

            // Replay-False here, against Replay-True in the analytics test, separates leaving for
            // Home after a failure from restarting.
            Assert.Contains("Analytics: 04_Egmnt_9 | Level Failed | Replay-False | -1", s[5]);
            Assert.Contains("== Home", s[5]);
            s = g.Play(Game.ToLevel(9, "touch Bay", "tap DoneRestart", "touch Bay", "tap DoneMainMenu"));
            Assert.Contains("== Level_9 | open: none", s[5]);
            Assert.Contains("== Home", s[7]);
            // Eleven Bay and Next pairs advance one level per pair, from level 10 at s[5] to level
            // 20 at s[25]. This goes past level 9, where level selection stops with Coming Soon.
            // The finish at level 20 (s[26]) shows no Next button.
            s = g.Play(Game.ToLevel(9, Enumerable.Repeat(new[] { "touch Bay", "tap Next" }, 11).SelectMany(c => c).Concat(new[] { "touch Bay", "inspect Next" }).ToArray()));
            Assert.Contains("== Level_10", s[5]);
            Assert.Contains("== Level_20 | open: LevelDone", s[26]);
            Assert.Contains("no active object Next", s[27]);
        }
    }

    [Fact]
    public void AnalyticsLogSystemInfoThenAgeDaysLevelsControlsVehiclesAndPlayTime()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // A lone quit gives the launch (s[0]), which logs system info, and the quit (s[1]),
            // which logs the play-time band.
            string[] s = g.Play("quit");
            Assert.Contains("| Game Version | 1.0.4 | -1", s[0]);
            Assert.Contains("| Time | 0-1 Min | -1", s[1]);
            string _strInstalled = g.Saved().Split('\n').First(l => l.StartsWith("installDate="));
            // The prefs file is replaced with SystemInfo=Collected and an install date two days
            // back. The next launch therefore skips system info and logs a user age of 2.
            System.IO.File.WriteAllText(g.mstrPrefsFile, "Tutorial=False\nSystemInfo=Collected\ninstallDate="
                + System.DateTime.UtcNow.AddDays(-2).ToBinary() + "\n");
            s = g.Play(Game.ToLevel(2, "touch Wall1", "tap DiedRestart", "touch Bay", "tap Next", "tap Pause", "tap MainMenu"));

            Assert.DoesNotContain("Game Version", s[0]);
            Assert.Contains("| User Age | 2 | -1", s[0]);
            Assert.Contains("01_Miscellaneous | LTV | D1 | -1", s[0]);
            // s[2] is ToLevel's car selection, which logs the chosen truck.
            Assert.Contains("Analytics: 02_GamePlay | Vehicles | Truck1(Clone) | 1", s[2]);
            Assert.Contains("Analytics: 04_Egmnt_2 | Level Failed | Replay-True | -1", s[5]);
            Assert.Contains("Analytics: 04_Egmnt_2 | Level Completed | Next-True | -1", s[7]);
            // Next has already moved play on to level 3, so leaving through Pause and MainMenu is
            // logged against level 3.
            Assert.Contains("Analytics: 04_Egmnt_3 | Level Left | 0-1 Min | -1", s[9]);
        }
    }

    [Fact]
    public void InterstitialsShowAtEachEventOutsideTheCooldown()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // The launch ad shows at the first tap, and the pause after 11 seconds shows one. The
            // second pause right after it (s[7]) falls inside the cooldown. Each later 11-second
            // wait clears the cooldown again for the failure, completion and exit ads.
            string[] s = g.Play(Game.ToLevel(2, "wait 11", "tap Pause", "tap Resume", "tap Pause", "tap Resume", "wait 11", "touch Wall1",
                "tap DiedRestart", "wait 11", "touch Bay", "tap DoneMainMenu", "wait 11", "key escape"));

            Assert.Contains("Chartboost: interstitial shown [onLaunch]", s[1]);
            Assert.Contains("Chartboost: interstitial shown [onPause]", s[5]);
            Assert.DoesNotContain("interstitial shown", s[7]);
            Assert.Contains("Chartboost: interstitial shown [onLevelFailed]", s[10]);
            Assert.Contains("Chartboost: interstitial shown [onLevelCompleted]", s[13]);
            Assert.Contains("Chartboost: interstitial shown [onExit]", s[16]);
        }
    }

    [Fact]
    public void ObstacleBreaksPanelsSlideStarsScaleTruckCameraAndTerrainAreSet()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // Hitting the obstacle makes Piece1 active and non-kinematic. The LevelDone panel
            // starts 1058.4 above its place and is back at 0 a second later. Star3 is at scale 0
            // at 0.3 seconds and at full scale by 1.3.
            string[] s = g.Play(Game.ToLevel(2, "touch Obstacle", "inspect Piece1", "inspect TruckCamera", "inspect Terrain",
                "touch Bay", "inspect LevelDone", "wait 0.3", "inspect Star3", "wait 1", "inspect Star3", "inspect LevelDone"));

            Assert.Contains("\nPiece1: active True", s[5]);
            Assert.Contains("isKinematic=False", s[5]);
            Assert.Contains("cullingMask=256", s[6]);
            Assert.Contains("drawTreesAndFoliage=False heightmapPixelError=100", s[7]);
            Assert.Contains("local (0.00, 1058.40, 0.00)", s[9]);
            Assert.Contains("scale (0.00, 0.00, 0.00)", s[11]);
            Assert.Contains("scale (1.00, 1.00, 1.00)", s[13]);
            Assert.Contains("local (0.00, 0.00, 0.00)", s[14]);
        }
    }
}
