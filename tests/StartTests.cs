/*
 * Starting a game must show the home screen with no panel open, and it must play menu music only
 * while sound is on.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartHidesPanelsLoadsHomeAndPlaysMenuMusicOnlyWhenSavedSoundIsOn()
    {
        using (Game g = new Game())
        {
            string[] _strSteps = g.Play("show");

            Assert.Contains("== Home | open: none", _strSteps[0]);
            Assert.Contains("audio playing: menu_music", _strSteps[1]);
        }
        // With Sound=False passed to the constructor, the second step must not mention menu music.
        using (Game g = new Game("Sound=False"))
            Assert.DoesNotContain("menu_music", g.Play("show")[1]);
    }
}
