/*
 * Starts escena00menu, waits a frame, clicks and checks the log: (700, 420) and (330, 420) open
 * two links, (580, 430) plays and (400, 430) quits.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void LinkButtonsOpenTheirPagesAndPlayLoadsTheFirstLevelWithItsSound() {
        string played = Game.Play("escena00menu", "frames 1\nclick 700 420\nframes 1\nclick 330 420\nframes 1\nclick 580 430\nframes 1\n");
        Assert.Contains("url http://www.facebook.com/example.author\nurl http://studio.example/\nsound snd1 on MenuPrinc\nlevel escena01", played);
    }

    [Fact]
    public void QuitButtonPlaysItsSoundAndQuits() {
        string played = Game.Play("escena00menu", "frames 1\nclick 400 430\nframes 1\nscreen\n");
        Assert.EndsWith("sound snd2 on MenuPrinc\nquit\n", played);
    }

    [Fact]
    public void ClickBesideEveryButtonDoesNothing() {
        // Each point lies 30 off a working one, as 580 460 beside play's 580 430.
        string played = Game.Play("escena00menu", "frames 1\nclick 580 460\nframes 1\nclick 450 460\nframes 1\nclick 700 390\nframes 1\nclick 330 390\nframes 1\n");
        Assert.Equal("level escena00menu loaded\nquit\n", played);
    }
}
