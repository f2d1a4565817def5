/*
 * Plays escena01, alone or after the menu, from scripted commands and checks the text log each run
 * returns: sounds, animations, level loads, destroyed objects, the dumps that show prints and the
 * HUD lines that screen prints. Play runs ten frames first so the level's start-up is over before
 * the test's own commands. PlayFromMenu writes saved values to a temp file, starts at escena00menu
 * and presses its play button. Enter and exit name two objects, the first meeting or leaving the
 * second. Many assertions join several log lines with newlines, so they also fix the order of
 * those lines.
 */
using Xunit;

/// <summary>Jobs 2 to 17: the level, played through the start, and the rules they rest on.</summary>
public class LevelTests
{
    // The player's Start waits for its clip, 0.1 s, before it sets the cameras and the first checkpoint.
    static string Play(string commands) => Game.Play("escena01", "frames 10\n" + commands);

    /// <summary>Starts at the menu with these saved values and plays escena01 from its play button.</summary>
    static string PlayFromMenu(string savedValues, string commands) {
        // Callers pass one name and value per line, as "vida 3" and "monedas 98"; Game.Play is
        // given this path as the save file instead of a fresh one.
        string saved = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(saved, savedValues);
        // One frame lets the menu start before the click on its play button at (580, 430); the
        // eleven frames after it, one more than Play runs, cover the load of escena01 and the
        // player's start-up wait.
        return Game.Play("escena00menu", "frames 1\nclick 580 430\nframes 11\n" + commands, saved);
    }

    [Fact]
    public void PlayerWalksTurnsJumpsFallsAndRuns() {
        // An axis or held button stays set until changed, so each frames count runs with the input
        // last given.
        string played = Play("axis Horizontal 1\nframes 10\nshow player\naxis Horizontal -1\nframes 60\nshow player\n"
            + "axis Horizontal 0\nhold Jump\nframes 1\nrelease Jump\nframes 20\nshow player\nframes 200\nshow player\n"
            + "axis Horizontal -1\nhold Run\nframes 10\nshow player\n");
        // Ten frames at Horizontal 1 move the player from z 0 to 3.00, so walking covers 0.3 per
        // frame.
        Assert.Contains("animation walking on player\nplayer: position (0.00, 0.00, 3.00) angles (0.00, 0.00, 0.00)", played);
        // Sixty frames at -1 leave the player 13.01 back from 3.00 and facing yaw 179.68, short of
        // the 180 shown later.
        Assert.Contains("player: position (0.00, 0.00, -10.01) angles (0.00, 179.68, 0.00)", played);
        // One held frame of Jump is enough: Snd2 and the jump animation start, and twenty frames
        // later the player is 5.01 up with z unchanged, Horizontal being 0.
        Assert.Contains("sound Snd2 on player\nanimation idle on player\nanimation jump on player\nplayer: position (0.00, 5.01, -10.01)", played);
        // After 200 more frames the player is back at y 0, the turn has reached exactly 180 and
        // idle plays.
        Assert.Contains("player: position (0.00, 0.00, -10.01) angles (0.00, 180.00, 0.00) scale (1.00, 1.00, 1.00) parent none, Animation on playing idle", played);
        Assert.Contains("sound Snd1 on player\n", played);
        // Running at -1 for ten frames moves from -10.01 to -17.51, 0.75 per frame, two and a half
        // times the walking 0.3.
        Assert.Contains("animation correr on player\nplayer: position (0.00, 0.00, -17.51)", played);
    }

    [Fact]
    public void TouchButtonsWalkTurnRunAndJump() {
        // The touch buttons lie along y 70: (150, 70) walks right, (50, 70) turns toward the left,
        // (270, 70) runs from Began to Ended and (390, 70) jumps on Began.
        string played = Play("finger 150 70 Stationary\nframes 1\nfinger 150 70 Stationary\nframes 1\nshow player\n"
            + "finger 50 70 Stationary\nframes 1\nshow player\nfinger 270 70 Began\nframes 1\nfinger 270 70 Stationary\nframes 1\n"
            + "finger 270 70 Ended\nframes 1\nfinger 390 70 Began\nframes 1\nshow player\n");
        // Two stationary frames on the walk button give z 0.60, the same 0.3 per frame as the
        // axis.
        Assert.Contains("animation walking on player\nplayer: position (0.00, 0.00, 0.60) angles (0.00, 0.00, 0.00)", played);
        // One frame on (50, 70) turns the player 18 degrees of yaw.
        Assert.Contains("angles (0.00, 18.00, 0.00)", played);
        Assert.Contains("sound Snd1 on player\nanimation correr on player\nanimation walking on player\nsound Snd2 on player", played);
        Assert.Contains("player: position (0.26, 0.29, 2.10)", played);
    }

    [Fact]
    public void KeysAndTouchButtonsSwitchTheCamerasThatFollowThePlayer() {
        // The Orto key turns camara off and camaraOrto on; the 3d key and a touch at (690, 70)
        // turn camaraOrto off, a touch at (570, 70) turns it on.
        string played = Play("hold Orto\nframes 1\nrelease Orto\nshow camara\nshow camaraOrto\nhold 3d\nframes 1\nrelease 3d\nshow camaraOrto\n"
            + "finger 570 70 Began\nframes 1\nshow camaraOrto\nfinger 690 70 Began\nframes 1\nshow camaraOrto\n"
            + "axis Horizontal 1\nframes 11\nshow camara\nshow camaraOrto\n");
        Assert.Contains("camara: position (0.00, 1.00, 1.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, Camera off", played);
        Assert.Contains("camaraOrto: position (0.00, 1.00, 1.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, Camera on", played);
        Assert.Contains("camaraOrto: position (0.00, 1.00, 1.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, Camera off", played);
        // Each of these touch frames also moves camaraOrto 0.3 along z, from 1.00 to 1.30 to 1.60.
        Assert.Contains("camaraOrto: position (0.00, 1.00, 1.30) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, Camera on", played);
        Assert.Contains("camaraOrto: position (0.00, 1.00, 1.60) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, Camera off", played);
        // Eleven walking frames then add 3.30, taking both cameras from 1.60 to 4.90.
        Assert.Contains("camara: position (0.00, 1.00, 4.90)", played);
        Assert.Contains("camaraOrto: position (0.00, 1.00, 4.90)", played);
    }

    [Fact]
    public void HudShowsLivesDiamondsAndTime() {
        // Vida 2 is the value Game.Play sets before each run; the timer in the imgbox02 box reads
        // 0.30 after the fifteen frames run so far.
        Assert.Contains("label (55, 20, 100, 20) Vida: 2\nlabel (55, 40, 100, 20) Diamantes: 0\nbox (170, 10, 165, 60) imgbox02\nlabel (205, 30, 100, 30) Tiempo: 0.30",
            Play("frames 5\nscreen\n"));
    }

    [Fact]
    public void DiamondsSpinAndCountWithTheirSoundThenGoAway() {
        // One frame after the player meets moneda1 the pickup plays Snd3 on the player, destroys
        // the coin and counts it.
        string played = Play("enter player moneda1\nframes 1\nscreen\nshow moneda1\n");
        Assert.Contains("animation rotarMoneda on moneda1", played);
        Assert.Contains("sound Snd3 on player\ndestroyed moneda1\n", played);
        Assert.Contains("Diamantes: 1", played);
        // A show of a destroyed object logs a line beginning with "? " rather than ending the run.
        Assert.Contains("? show moneda1: no object moneda1", played);
    }

    [Fact]
    public void HundredDiamondsGiveALife() {
        // Saved 98 diamonds plus two picked up reach 100, which raises lives from 3 to 4 and sets
        // the count back to 0.
        string played = PlayFromMenu("vida 3\nmonedas 98\n", "enter player moneda1\nenter player moneda2\nframes 2\nscreen\n");
        Assert.Contains("Vida: 4\nlabel (55, 40, 100, 20) Diamantes: 0", played);
    }

    [Fact]
    public void EachHazardKills() {
        // Each of these six names, met by the player, must kill it with Snd4 and morir and bring
        // up the death panel.
        foreach (string hazard in new[] { "Vacio", "bala(Clone)", "crash", "crash2", "crash3", "muerteEnemigo01b" }) {
            string played = Play($"enter player {hazard}\nframes 1\nscreen\n");
            Assert.Contains("sound Snd4 on player\nanimation morir on player\n", played);
            // With lives left the panel holds one button, img1, whose Rect spans x 437 to 587 and
            // y 444 to 484.
            Assert.Contains("box (412, 334, 200, 100) img\nbutton (437, 444, 150, 40) img1", played);
        }
    }

    [Fact]
    public void CheckpointsRemoveTheSignAndARetryCostsALifeReturnsToTheLastOneAndResetsSunSkyAndLift() {
        // The click at (500, 460) falls inside img1's Rect and retries.
        string played = Play("enter player Checkpoint\nenter player Checkpoint2\nframes 1\nenter player Vacio\nframes 1\nclick 500 460\nframes 2\nshow player\nscreen\n");
        Assert.Contains("destroyed Checkpoint\ndestroyed letrero\ndestroyed Checkpoint2\n", played);
        // Retry sets idle back on the player and restarts the first animations of lift, sun and
        // sky, ascenso00, Sol00 and skyboxAnimBoss0.
        Assert.Contains("animation idle on player\nanimation ascenso00 on ascensor\nanimation Sol00 on sol\nanimation skyboxAnimBoss0 on skybox\n", played);
        // The player returns to the last checkpoint met, Checkpoint2, at z 60, and the retry takes
        // lives from 2 to 1.
        Assert.Contains("player: position (0.00, 0.00, 60.00)", played);
        Assert.Contains("Vida: 1", played);
    }

    [Fact]
    public void WithNoLifeLeftRestartLoadsTheFirstLevelWithTwoLives() {
        // Saved vida 0 makes the panel offer img3 and img2 instead of img1; (420, 460) lies in
        // img3's Rect, x 349 to 499, and restarts escena01.
        string played = PlayFromMenu("vida 0\n", "enter player Vacio\nframes 1\nscreen\nclick 420 460\nframes 1\nframes 1\nscreen\n");
        Assert.Contains("button (349, 444, 150, 40) img3\nbutton (532, 444, 150, 40) img2\n", played);
        // The search starts at the death panel's box, so only the panel and what follows it must
        // lack img1.
        Assert.DoesNotContain("img1", played.Substring(played.IndexOf("box (412")));
        Assert.Contains("level escena01 loaded", played.Substring(played.IndexOf("img3")));
        // The restarted level shows 2 lives, not the saved 0.
        Assert.EndsWith("Vida: 2\nlabel (55, 40, 100, 20) Diamantes: 0\nbox (170, 10, 165, 60) imgbox02\nlabel (205, 30, 100, 30) Tiempo: 0.02\nquit\n", played);
    }

    [Fact]
    public void WithNoLifeLeftTheMenuButtonGoesBackToTheMenu() {
        // (600, 460) lies in img2's Rect, x 532 to 682, which loads the menu.
        Assert.EndsWith("level escena00menu loaded\nquit\n", PlayFromMenu("vida 0\n", "enter player Vacio\nframes 1\nclick 600 460\nframes 1\n"));
    }

    [Fact]
    public void LevelTriggersLoadTheirLevels() {
        string played = Play("enter player lvl2\nframes 1\nenter player lvl3b\nframes 1\nenter player lvl4\nframes 1\nenter player lvl3\nframes 1\n");
        Assert.Contains("destroyed lvl2\nlevel escena02 loaded\n", played);
        Assert.Contains("destroyed lvl3b\nlevel escena03b loaded\n", played);
        Assert.Contains("destroyed lvl4\nlevel escena04 loaded\n", played);
        // lvl3 loads escena03finish, while lvl3b loads escena03b.
        Assert.Contains("destroyed lvl3\nlevel escena03finish loaded\n", played);
    }

    [Fact]
    public void EnemiesWalkTurnAreStompedAndComeBackAtRespawnWhileThePlayerIsDead() {
        string played = Play("show enemigo1\nenter enemigo1 cuboT2\nshow enemigo1\nenter enemigo1 cuboT1\nshow enemigo1\n"
            + "hold Jump\nframes 1\nrelease Jump\nframes 5\nenter player enemigo1\nframes 1\nshow player\nenter player Vacio\nframes 2\nshow enemigo1(Clone)\n"
            + "click 500 460\nframes 2\nenter player enemigo1(Clone)\nframes 1\nenter player Vacio\nframes 2\nshow enemigo1(Clone)\n");
        Assert.Contains("animation camCuad on enemigo1", played);
        // enemigo1 starts at z 53; cuboT2 turns it to yaw 180 and cuboT1 back to 0.
        Assert.Contains("enemigo1: position (0.00, 0.00, 53.00) angles (0.00, 0.00, 0.00)", played);
        // The stub's Degrees adds 360 only below zero, so a negative zero stays and prints as
        // -0.00.
        Assert.Contains("enemigo1: position (0.00, 0.00, 53.00) angles (-0.00, 180.00, 0.00)", played);
        // Landing on the enemy after a jump plays Snd1 on it, destroys it and leaves the player
        // 1.98 up.
        Assert.Contains("sound Snd2 on player\nsound Snd1 on enemigo1\ndestroyed enemigo1\nplayer: position (0.00, 1.98, 0.00)", played);
        // Each death brings an enemigo1(Clone) at z 70, so the two deaths give exactly two such
        // lines.
        Assert.Equal(2, played.Split("enemigo1(Clone): position (0.00, 0.00, 70.00)").Length - 1);
    }

    [Fact]
    public void BossWalksPunchesAndTurns() {
        // Boss1a and Boss1b start CaminarBoss1 and then GolpearBoss1; cuboT4 turns the boss to yaw
        // 180 and cuboT3 back to 0 with walking playing again.
        string played = Play("enter player Boss1a\nframes 2\nenter player Boss1b\nframes 1\nenter boss cuboT4\nshow boss\nframes 1\nenter boss cuboT3\nshow boss\n");
        Assert.Contains("animation CaminarBoss1 on boss\nanimation GolpearBoss1 on boss\n", played);
        Assert.Contains("angles (-0.00, 180.00, 0.00)", played);
        Assert.Contains("animation CaminarBoss1 on boss\nboss: position", played);
        Assert.Contains("angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none, Animation on playing CaminarBoss1", played);
    }

    [Fact]
    public void ActivatorsDropTheirCrushersAndDyingDisarmsThem() {
        string played = Play("enter player activadorCrash\nenter player activadorCrash2\nenter player activadorCrash3\nframes 1\n");
        // All three SndRock sounds come before the three crusher animations.
        Assert.Contains("sound SndRock on crash\nsound SndRock on crash2\nsound SndRock on crash3\nanimation aplastar on crash\nanimation aplastar2 on crash2\nanimation aplastar3 on crash3\n", played);
        // Dying in the same frame as meeting an activator leaves its crusher unplayed.
        Assert.DoesNotContain("aplastar", Play("enter player activadorCrash\nenter player Vacio\nframes 1\n"));
    }

    [Fact]
    public void CannonFiresEveryTwoSecondsTheWallRemovesBulletsAndABulletKills() {
        string played = Play("frames 90\nshow bala(Clone)\nenter player bala(Clone)\nframes 1\nenter bala(Clone) pared\nframes 1\nframes 10\n");
        Assert.StartsWith("level escena01 loaded\nsound Snd1 on piedra\nsound Snd1 on canon\n", played);
        Assert.Contains("bala(Clone): position (0.00, -89.00, 180.00)", played);
        Assert.Contains("parent none\nsound Snd4 on player\nanimation morir on player\n", played);
        Assert.Contains("destroyed bala(Clone)\n", played);
        // Over the 112 frames played in all, Play's ten included, the cannon sounds Snd1 exactly
        // twice, first right after the stone's at start.
        Assert.Equal(2, played.Split("sound Snd1 on canon").Length - 1);
    }

    [Fact]
    public void LiftRaisesAndCarriesThePlayerThenLowersAndLetsGo() {
        string played = Play("enter player ascensor\nframes 1\nshow player\nexit player ascensor\nframes 1\nshow player\n");
        // Meeting the lift raises it with ascenso and makes it the player's parent; leaving it
        // plays ascenso00 and clears the parent.
        Assert.Contains("animation ascenso on ascensor\nplayer: position (0.00, 0.00, 0.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent ascensor", played);
        Assert.Contains("animation ascenso00 on ascensor\nplayer: position (0.00, 0.00, 0.00) angles (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) parent none", played);
    }

    [Fact]
    public void SunAndSkyPlayWhenThePlayerReachesThem() {
        Assert.Contains("animation Sol01 on sol\nanimation skyboxAnimBoss1 on skybox\n", Play("enter player SolAnim\nframes 1\n"));
    }

    [Fact]
    public void SlopeTiltsOnlyWhenEnteredMovingRightAndLevelsLevelIt() {
        // No frames run here, so each show gives the state right after the enter and the player
        // stays at the origin.
        string played = Play("axis Horizontal 1\nenter player bajar\nshow player\nenter player nivelar1\nshow player\nenter player bajar\nenter player nivelar2\nshow player\n"
            + "axis Horizontal -1\nenter player bajar\nshow player\n");
        Assert.StartsWith("level escena01 loaded\nsound Snd1 on piedra\n", played);
        // Entering bajar at Horizontal 1 tilts the player 33.40 about x.
        Assert.Contains("player: position (0.00, 0.00, 0.00) angles (33.40, 0.00, 0.00)", played);
        // Three level dumps: after nivelar1, after nivelar2, and after bajar entered at -1, which
        // does not tilt.
        Assert.Equal(3, played.Split("player: position (0.00, 0.00, 0.00) angles (0.00, 0.00, 0.00)").Length - 1);
    }

    [Fact]
    public void EscapePausesTimeUntilResumeOrEscapeAndTheMenuButtonLeaves() {
        string played = Play("axis Horizontal 1\nkey Escape\nframes 1\nframes 5\nscreen\nshow player\nclick 580 510\nframes 1\nkey Escape\nframes 1\nkey Escape\nframes 2\nshow player\n"
            + "key Escape\nframes 1\nclick 400 510\nframes 1\n");
        // The pause panel's img1 at (512, 499) holds the resume click (580, 510), and img at (362,
        // 499) holds the menu click (400, 510).
        Assert.Contains("Tiempo: 0.22\nbox (312, 184, 400, 400) \nbutton (512, 499, 150, 40) img1\nbutton (362, 499, 150, 40) img\nplayer: position (0.00, 0.00, 0.30)", played);
        Assert.Contains("player: position (0.00, 0.00, 0.90)", played);
        Assert.EndsWith("level escena00menu loaded\nquit\n", played);
    }

    [Fact]
    public void AfterPauseMenuAndPlayThePlayerMovesAgain() {
        // After the menu and its play button, ten walking frames again reach z 3.00 as in a fresh
        // start.
        string played = Play("key Escape\nframes 1\nclick 400 510\nframes 1\nclick 580 430\nframes 11\naxis Horizontal 1\nframes 10\nshow player\n");
        Assert.Contains("level escena00menu loaded\nsound snd1 on MenuPrinc\nlevel escena01 loaded\n", played);
        Assert.Contains("player: position (0.00, 0.00, 3.00)", played);
    }
}
