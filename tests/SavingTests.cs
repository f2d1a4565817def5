/*
 * Runs the game twice on one save file and checks that the first run's diamond is there in the
 * second, whether the first ends with quit or simply stops.
 */
using System.IO;
using Xunit;

/// <summary>Job 18: lives and diamonds are read when the game starts and saved when it quits.</summary>
public class SavingTests
{
    const string PlayAndTakeADiamond = "frames 1\nclick 580 430\nframes 11\nscreen\nenter player moneda1\nframes 1\nscreen\n";

    [Fact]
    public void SavedLivesAndDiamondsComeBackOnTheNextStart() {
        foreach (string closing in new[] { "quit\n", "" }) {
            string saved = Path.GetTempFileName();
            // With no file the game starts at 3 lives, not the 2 Game.Play sets.
            File.Delete(saved);
            string first = Game.Play("escena00menu", PlayAndTakeADiamond + closing, saved);
            Assert.Contains("Vida: 3\nlabel (55, 40, 100, 20) Diamantes: 0", first);
            Assert.Contains("Vida: 3\nlabel (55, 40, 100, 20) Diamantes: 1", first);
            Assert.Contains("Vida: 3\nlabel (55, 40, 100, 20) Diamantes: 2", Game.Play("escena00menu", PlayAndTakeADiamond, saved));
        }
    }
}
