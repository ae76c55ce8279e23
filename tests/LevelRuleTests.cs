/*
 * Checks rules that span levels by playing from saved preferences: which achievement a saved star
 * total earns, which car slot a level opens, and how time left and a fallen carriage set the stars
 * kept.
 */
using Xunit;

/// <summary>The rules the levels rest on: star bands, car slots, the timer's thresholds and penalty.</summary>
public class LevelRuleTests
{
    const string mstrAllLevels = "Level=1111111111111111111111111111111111111111111";

    [Fact]
    public void StarTotalsSetOnlyTheirOwnBandsAchievement()
    {
        // StarsEarned holds one digit per level at the level's own index. The three games save
        // three stars on levels 1 to 8, three stars on levels 1 to 4, and 3, 3 and 2 on levels 1
        // to 3. s[4] is the bay touch that finishes level 9.
        using (Game g = new Game("Tutorial=False", mstrAllLevels, "StarsEarned=033333333000000000000000000000000"))
            Assert.Contains("GameServices: achievement 6 recorded", g.Play(Game.ToLevel(9, "touch Bay"))[4]);
        using (Game g = new Game("Tutorial=False", mstrAllLevels, "StarsEarned=033330000000000000000000000000000"))
            Assert.Contains("GameServices: achievement 5 recorded", g.Play(Game.ToLevel(9, "touch Bay"))[4]);
        using (Game g = new Game("Tutorial=False", mstrAllLevels, "StarsEarned=033200000000000000000000000000000"))
            Assert.DoesNotContain("recorded", g.Play(Game.ToLevel(9, "touch Bay"))[4]);
    }

    [Fact]
    public void EachUnlockLevelOpensItsOwnCarSlotOnce()
    {
        using (Game g = new Game("Tutorial=False", mstrAllLevels, "CarUnlock=1110000000000000000000000000000"))
        {
            string[] s = g.Play(Game.ToLevel(8, "touch Bay", "tap Next", "key escape"));

            Assert.Contains("open: LevelDone, UnlockMsg", s[4]);
            Assert.Contains("GameServices: achievement 2 recorded", s[4]);
            Assert.Contains("CarUnlock=1111000000000000000000000000000\n", g.Saved());
            s = g.Play(Game.ToLevel(8, "touch Bay"));
            // Appending a newline makes the match fail if UnlockMsg follows LevelDone, so this
            // proves the second finish opens no unlock message.
            Assert.Contains("open: LevelDone\n", s[4] + "\n");
            Assert.DoesNotContain("recorded", s[4]);
        }
    }

    [Fact]
    public void TimeLeftGivesTwoStarsFromTenSecondsAndOneBelowAndOnlyBetterCountsAreSaved()
    {
        using (Game g = new Game("Tutorial=False", "StarsEarned=003000000000000000000000000000000"))
        {
            // Waits of 36 and 41 leave 13 and 8 of the 49 seconds that levels 1 and 2 start with.
            // Level 1 saves 2. Level 2 earns 1, which is not better than its saved 3, so 3 stays.
            // Level 3, with a fallen carriage, still saves 2. Level 4 saves 1.
            g.Play(Game.ToLevel(1, "wait 36", "touch Bay", "tap Next", "wait 41", "touch Bay", "tap Next", "touch Carriage Ground",
                "wait 36", "touch Bay", "tap Next", "wait 41", "touch Bay", "tap Next", "key escape"));

            Assert.Contains("StarsEarned=023210000000000000000000000000000\n", g.Saved());
        }
    }
}
