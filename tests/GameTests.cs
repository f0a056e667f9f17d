/*
 * Drives the game through Program.Do as a player would, and checks the printed screen lines
 * together with the engine's live objects. The constructor sends console output to a buffer and
 * gives an empty input, so Main shows the menu and returns at once; Do then cuts out what each
 * command printed. Next, Safe, Play and Meet form a small autopilot: each frame it taps when the
 * player's y differs from the wanted lane, and otherwise waits one step. Engine, Time and
 * PlayerPrefs are static and outlive a test, so the constructor resets timeScale and tests that
 * read the high score set it first.
 */
using System;
using System.IO;
using System.Linq;
using EZCameraShake;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Each test starts the game at the menu and plays it through the start's commands.
public class GameTests
{
    /// <summary>
    /// Collects everything printed since the test began; Do reads only the part past its starting
    /// length.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Empty input makes the first ReadLine return null, so Main builds the menu, prints one
        // screen and returns instead of waiting for commands.
        Console.SetIn(new StringReader(""));
        Console.SetOut(output);
        // Time is static, so a value left by an earlier test would carry over; with 1, each frame
        // advances the full 0.02 seconds.
        Time.timeScale = 1;
        Program.Main();
    }

    // What the command printed, then the screen after it.
    string Do(string command)
    {
        int from = output.ToString().Length;
        var screen = Program.Do(command);
        return output.ToString().Substring(from) + screen;
    }

    static Collider2D[] Boxes => Object.FindObjectsOfType<Collider2D>();
    /// <summary>
    /// Reads the first active collider named Player, so it follows the current game's player after
    /// a restart.
    /// </summary>
    static float PlayerY => Boxes.First(c => c.name == "Player").transform.position.y;

    /// <summary>
    /// The nearest active part of that name to the right of x = from, or null when there is none
    /// ahead.
    /// </summary>
    static Collider2D Next(string name, float from) =>
        Boxes.Where(c => c.name == name && c.transform.position.x > from).OrderBy(c => c.transform.position.x).FirstOrDefault();

    // The lane of the square beside the enemy that is yet to pass the player.
    static float Safe() => Next("Enemy", -0.45f) is { } enemy ? -enemy.transform.position.y : PlayerY;

    // Plays frame by frame, tapping into the lane asked for, until done.
    void Play(Func<float> lane, Func<bool> done)
    {
        // The 9000-frame cap, 180 seconds of game time, ends the loop if done never holds. Exact
        // float comparison works because the player only sits at y 0.25 or -0.25.
        for (int n = 0; n < 9000 && !done(); n++)
            Do(lane() != PlayerY ? "tap" : "wait 0.02");
    }

    // Keeps clear of enemies until the next part of that name comes near, then meets it.
    Collider2D Meet(string name)
    {
        Collider2D next = null;
        // First stays out of enemies' way until a part of that name, still ahead of x 0.45, has
        // come closer than x 2.
        Play(Safe, () => (next = Next(name, 0.45f)) != null && next.transform.position.x < 2);
        // Then it holds that part's lane until its x drops below 0.3; with 0.4-wide boxes and the
        // player at x 0, an x under 0.4 already means overlap.
        Play(() => next.transform.position.y, () => next.transform.position.x < 0.3f);
        return next;
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndExitQuits()
    {
        Assert.Contains("scene 3 |", Do("click Info"));
        // The Info scene offers only Back, so a Play click there finds no button.
        Assert.Contains("nothing to click Play", Do("click Play"));
        Assert.Contains("scene 0 |", Do("click Back"));
        Assert.Contains("quit", Do("click Exit"));
    }

    [Fact]
    public void RateOpensTheStoreAddress() =>
        Assert.Contains("open " + Object.FindObjectOfType<SocialNetwork>().AppURl, Do("click Rate"));

    [Fact]
    public void MusicPausesResumesAndOneManagerSurvivesTheMenu()
    {
        Assert.Contains("pause music", Do("click Music"));
        Assert.Contains("play music", Do("click Music"));
        Do("click Info");
        Do("click Back");
        Assert.Single(Object.FindObjectsOfType<AudioManager>());
        Assert.Contains("pause music", Do("click Music"));
    }

    [Fact]
    public void PlayStartsAGameWithThePlayerAboveTheLine()
    {
        var screen = Do("click Play");
        Assert.Contains("scene 1 |", screen);
        Assert.Contains("Player(0, 0.25, 0)", screen);
        Assert.Equal("(0, 0, 0)", Object.FindObjectsOfType<Transform>().Single(t => t.name == "Line").position.ToString());
    }

    [Fact]
    public void ATapSwapsLanesUnlessPausedAndEachMenuButtonGivesTimeBack()
    {
        Do("click Play");
        Assert.Contains("play swap", Do("tap"));
        Assert.Equal(-0.25f, PlayerY);
        Do("tap");
        Assert.Equal(0.25f, PlayerY);
        foreach (var button in new[] { "Resume", "Restart", "Home" })
        {
            Do("click Pause");
            Assert.DoesNotContain("swap", Do("tap"));
            // The Resume button disappears from the screen after each of the three buttons, so
            // each one closes the pause menu.
            Assert.DoesNotContain("[Resume]", Do("click " + button));
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void ObstaclesSpawnAtTwelveScrollLeftAndStopWhilePaused()
    {
        Do("click Play");
        Assert.DoesNotContain("Enemy", Do("wait 2.9"));
        string screen;
        while (!(screen = Do("wait 0.02")).Contains("Enemy")) { }
        Assert.Contains("Enemy(12,", screen);
        Assert.Contains("Enemy(8.5,", Do("wait 1"));
        var paused = Do("click Pause");
        // The paused screen stays identical after four seconds of waiting: nothing moves or
        // spawns.
        Assert.Equal(paused, Do("wait 4"));
        Do("click Resume");
        var obstacle = Meet("Square").transform.parent.gameObject;
        Play(Safe, () => !obstacle.activeSelf);
        // Once deactivated, the obstacle is past x = -11; when it turns active again, it is back
        // at x = 12.
        Assert.True(obstacle.transform.position.x <= -11);
        Play(Safe, () => obstacle.activeSelf);
        Assert.Equal(12, obstacle.transform.position.x);
    }

    [Fact]
    public void ASquareScoresOnceShowsPlusOneAndComesBack()
    {
        PlayerPrefs.SetInt("HighScore", 0);
        Do("click Play");
        var square = Meet("Square").gameObject;
        // "wait 0" runs no frame and only reads the screen as the collision left it.
        var screen = Do("wait 0");
        Assert.Contains("play score", output.ToString());
        Assert.Contains("Score=1 HighScore=1", screen);
        Assert.Contains("FloatingText=+1", screen);
        Assert.False(square.activeSelf);
        Assert.DoesNotContain("FloatingText", Do("wait 0.5"));
        Do("wait 1.5");
        Assert.True(square.activeSelf);
        Do("click Pause");
        Assert.Contains("Score=0 HighScore=1", Do("click Restart"));
    }

    [Fact]
    public void AfterThirtyPointsTheBonusCanComeUntilAnEnemyIsHit()
    {
        Do("click Play");
        // Setting 29 lets one square bring the count to 30.
        Object.FindObjectOfType<ScoreCounter>().count = 29;
        Meet("Square");
        Assert.True(ScoreCounter.reachedThirty);
        Do("click Pause");
        Do("click Restart");
        Assert.False(ScoreCounter.reachedThirty);
        Object.FindObjectOfType<ScoreCounter>().count = 29;
        Meet("Square");
        Play(Safe, () => Next("Bonus", 0.45f) != null);
        var bonus = Meet("Bonus").gameObject;
        Assert.False(bonus.activeSelf);
        Assert.Contains("play bonus", output.ToString());
        Assert.Contains("FloatingText=+5", Do("wait 0"));
        Meet("Enemy");
        Assert.False(ScoreCounter.reachedThirty);
    }

    [Fact]
    public void AnEnemyShakesTheCameraDropsThePlayerAndEndsTheGame()
    {
        Do("click Play");
        foreach (var button in new[] { "Retry", "Home" })
        {
            PlayerPrefs.SetInt("HighScore", 0);
            Meet("Enemy");
            Assert.NotEqual("(0, 0, 0)", CameraShaker.Instance.transform.position.ToString());
            Do("wait 1");
            Assert.True(PlayerY < -1);
            int count = Object.FindObjectOfType<ScoreCounter>().count;
            // 1 + 0.85 seconds after the hit, the game-over scene shows the same count as both
            // high score and final score.
            Assert.Contains($"scene 2 | Score=0 HighScore={count} GameOverScore={count}", Do("wait 0.85"));
            Assert.Contains(button == "Retry" ? "scene 1 |" : "scene 0 |", Do("click " + button));
        }
    }

    [Fact]
    public void EveryFifthGameEndedByAnEnemyShowsOneAd()
    {
        Assert.Contains("ads: initialize", output.ToString());
        var shown = "";
        for (int n = 0; n < 10; n++)
        {
            Do("click Play");
            Meet("Enemy");
            // Splitting on the ad text and subtracting one counts the ads printed in that game;
            // for each game a digit is appended.
            shown += Do("wait 2").Split("ads: show video").Length - 1;
            Do("click Home");
        }
        // Ten digits with exactly two 1s, five games apart, e.g. "0100001000": one ad in each run
        // of five games.
        Assert.Matches("^0*1000010*$", shown);
    }
}
