/*
 * Checks how preferences are saved, loaded and shown in the menus, and how the back key layers
 * over open panels. Each test plays from given saved lines and reads the file written afterwards.
 */
using Xunit;

/// <summary>The rules the menus rest on: saved values, the ticks' first showing, back-key layering.</summary>
public class MenuRuleTests
{
    /// <summary>
    /// Every value here differs from the fresh-start defaults checked below, so reading them back
    /// unchanged proves each one was loaded rather than defaulted.
    /// </summary>
    static readonly string[] mstrSaved =
    {
        "SteerControlCode=0", "SteerSideIsRhs=False", "Sound=False", "Tutorial=False", "HighScore=7", "UserGems=3",
        "Level=1111110000000000000000000000000000000000000", "CarUnlock=1110000000000000000000000000000",
        "StarsEarned=033200000000000000000000000000000", "AchievementAchieved=1000000000000000000000000",
        "AchievementAchievedUploaded=1000000000000000000000000000000",
    };

    [Fact]
    public void GameManagerSavesPreferencesDefaultsOnAFreshStart()
    {
        using (Game g = new Game())
        {
            // Escape opens the exit box and Yes quits, which writes the preferences out.
            g.Play("key escape", "tap Yes");

            // Defaults: Level flags at indices 0 to 3 (levels 1 to 3 open), only Truck1's
            // CarUnlock slot, steering code 2, and no stars, gems or achievements.
            foreach (string _strLine in new[] { "SteerControlCode=2", "SteerSideIsRhs=True", "Sound=True", "Tutorial=True", "HighScore=0",
                "UserGems=0", "Level=1111000000000000000000000000000000000000000", "CarUnlock=1100000000000000000000000000000",
                "StarsEarned=000000000000000000000000000000000", "AchievementAchieved=0000000000000000000000000",
                "AchievementAchievedUploaded=0000000000000000000000000000000" })
                Assert.Contains(_strLine + "\n", g.Saved());
        }
    }

    [Fact]
    public void GameManagerLoadsEverySavedValueAndWritesItBackUnchanged()
    {
        using (Game g = new Game(mstrSaved))
        {
            g.Play("key escape", "tap Yes");

            foreach (string _strLine in mstrSaved)
                Assert.Contains(_strLine + "\n", g.Saved());
        }
    }

    [Fact]
    public void SettingsTicksFollowTheSavedControlsTheFirstTimeTheyOpen()
    {
        using (Game g = new Game("SteerControlCode=1", "SteerSideIsRhs=False"))
        {
            string[] s = g.Play("tap Settings", "inspect GyroTick", "inspect SteerTick", "inspect Lhs", "inspect Rhs");

            Assert.Contains("Image: enabled=True", s[2]);
            Assert.Contains("Image: enabled=False", s[3]);
            Assert.Contains("Image: enabled=False", s[4]);
            Assert.Contains("Image: enabled=True", s[5]);
        }
    }

    [Fact]
    public void BackKeyLeavesTheExitBoxAndClosesPauseWithTheSettingsOverIt()
    {
        using (Game g = new Game("Tutorial=False"))
        {
            // The second escape does not close the Confirm box the first one opened.
            Assert.Contains("== Home | open: Confirm", g.Play("key escape", "key escape")[2]);
            string[] s = g.Play(Game.ToLevel(2, "tap Pause", "tap PauseSettings", "key escape", "show"));

            // Settings opened from pause lists over the pause menu; one escape closes both and
            // restores time scale 1, leaving only Loading listed.
            Assert.Contains("open: PauseMenu, Loading, Settings", s[5]);
            Assert.Contains("== Level_2 | open: Loading", s[6]);
            Assert.Contains("time scale: 1", s[7]);
        }
    }
}
