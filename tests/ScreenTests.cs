/*
 * Runs the finale escena03finish and the customisation scene personalizacion with clicks one frame
 * apart, then checks the logged links and level load or the dumps of five customisable objects.
 * Customise gives one frame for the scene to start, turns each point of its argument into a click
 * followed by a frame, and ends with a show of each object.
 */
using Xunit;

/// <summary>Jobs 19 and 20: the customisation screen and the finale.</summary>
public class ScreenTests
{
    [Fact]
    public void FinaleRunsOpensItsLinksAndGoesBackToTheMenu() {
        // (700, 470) and (300, 470) open the same two links as the menu; (500, 480) goes back to
        // the menu.
        string played = Game.Play("escena03finish", "frames 1\nclick 700 470\nframes 1\nclick 300 470\nframes 1\nclick 500 480\nframes 1\n");
        Assert.Contains("animation correr on corredor\n", played);
        Assert.Contains("url http://www.facebook.com/example.author\nurl http://studio.example/\nlevel escena00menu loaded\n", played);
    }

    static string Customise(string clicks) {
        string commands = "frames 1\n";
        // Points must be separated by a comma and a space: "30 50, 100 50" gives two clicks.
        foreach (string click in clicks.Split(", ")) commands += $"click {click}\nframes 1\n";
        return Game.Play("personalizacion", commands + "show casco\nshow cascovikingo\nshow cresta\nshow cabeza\nshow cuerpo\n");
    }

    [Fact]
    public void ItemButtonsShowOneItemAtATimeAndResetHidesThemAll() {
        // Clicking casco then cascovikingo leaves only the second shown.
        Assert.Contains("casco: position (0.00, 0.00, 0.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, MeshRenderer off color RGBA(1.000, 1.000, 1.000, 1.000)\n"
            + "cascovikingo: position (0.00, 0.00, 0.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, MeshRenderer on", Customise("30 50, 100 50"));
        Assert.Contains("cresta: position (0.00, 0.00, 0.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, MeshRenderer on", Customise("160 50"));
        // (40, 410) hides them all.
        Assert.DoesNotContain(", MeshRenderer on", Customise("30 50, 40 410"));
    }

    [Fact]
    public void ColourButtonColoursAllThreeItems() {
        string played = Customise("90 210");
        // (90, 210) colours all three items (1.000, 0.337, 0.878) while they stay hidden.
        Assert.Equal(3, played.Split("MeshRenderer off color RGBA(1.000, 0.337, 0.878, 1.000)").Length - 1);
    }

    [Fact]
    public void SlidersSizeTheHeadAndColourAndTextureTheBody() {
        Assert.Contains("cabeza: position (0.00, 0.00, 0.00) angles (0.00, 0.00, 0.00) scale (1.50, 1.50, 1.50)", Customise("110 290"));
        // Along y 210 the click's x picks the body texture: 820 none, 870 img, 920 img1, 970 img2.
        Assert.Contains("SkinnedMeshRenderer on color RGBA(1.000, 0.498, 0.200, 1.000) _MainTex img\n", Customise("970 90, 895 130, 850 170, 870 210"));
        Assert.Contains("_MainTex img1\n", Customise("920 210"));
        Assert.Contains("_MainTex img2\n", Customise("970 210"));
        Assert.Contains("_MainTex none\n", Customise("970 210, 820 210"));
    }
}
