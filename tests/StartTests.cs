using Xunit;

public class StartTests
{
    [Fact]
    public void StartLoadsHomeWithNoPanelOpenAndTheMenuMusicPlaying()
    {
        using (Game g = new Game())
        {
            string _strOutput = g.Play("show");

            Assert.Contains("== Home | open: none", _strOutput);
            Assert.Contains("audio playing: menu_music", Game.Of(_strOutput, "show"));
        }
    }
}
