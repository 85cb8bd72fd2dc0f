/*
 * xUnit tests drive the game as typed lines would, through UnityPlayer.Play, then check the
 * returned screen line, the objects' transforms and the scripts' static fields. NewPlayer resets
 * those fields and the static time and quit flags. It then builds a player on the main menu and,
 * unless told not to, clicks PlayGame to reach the game scene. Positions set directly on
 * transforms put the ball next to a paddle, wall or goal, so one to three frames show the
 * reaction.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

//One class, so that the tests, which share the scripts' static state, do not run in parallel
public class GameTests
{
    //Each test starts from the state of a new program, on the main menu or in the game
    private static UnityPlayer NewPlayer(bool playing = true) {
        // These static fields outlive a player, so each test sets them back to a new program's
        // values.
        ball.speed = 10;
        Left_score.Left_value = Left_score.Right_value = 0;
        Time.timeScale = 1;
        Pause_menu.IsPaused = false;
        Application.quitCalled = false;
        var player = new UnityPlayer();
        // PlayGame is sent before the line's single frame, so the scene loads at that frame's end.
        if (playing) player.Play("PlayGame");
        return player;
    }

    [Fact]
    public void PlayGameLoadsTheGameScene() {
        Assert.StartsWith("scene 1: Score 0:0", NewPlayer(false).Play("PlayGame"));
    }

    [Fact]
    public void QuitOnTheMainMenuLogsAndEndsTheProgram() {
        // Called only to reset the static state; Main builds its own player.
        NewPlayer(false);
        var output = new StringWriter();
        var console = Console.Out;
        // If Quit ends the program, the PlayGame line is never read, so no game scene appears in
        // the output.
        Console.SetIn(new StringReader("Quit\nPlayGame\n"));
        Console.SetOut(output);
        UnityPlayer.Main();
        Console.SetOut(console);
        Assert.Contains("Quitting the game", output.ToString());
        Assert.DoesNotContain("scene 1", output.ToString());
    }

    [Fact]
    public void EachSpeedClickSetsTheBallSpeedAndStepsItWithTwentyWrappingToOne() {
        var player = NewPlayer(false);
        // By the asserts, click 2 shows 11 and click 11 reaches 20, one step per click, and click
        // 12 wraps to 1.
        player.Play("SetSpeed");
        Assert.EndsWith("Speed 11", player.Play("SetSpeed"));
        for (int click = 3; click <= 11; click++) player.Play("SetSpeed");
        Assert.Equal(20, ball.speed);
        Assert.EndsWith("Speed 1", player.Play("SetSpeed"));
    }

    [Fact]
    public void BallFliesDiagonallyAtItsSpeedAndTurnsAtAWallOnlyWhileMovingTowardsIt() {
        var player = NewPlayer();
        var ballTransform = player.ballObject.transform;
        ball.speed = 12;
        // The ball moves the same distance on each axis per frame: 12 × (1/60) / √2 ≈ 0.141.
        float step = ball.speed * Time.deltaTime / MathF.Sqrt(2);
        //Below the bottom moving up, above the top moving up, then moving down, below the bottom moving down
        foreach (var (y, steps) in new[] { (-7f, 3), (7f, -1), (7f, -3), (-7f, 1) }) {
            ballTransform.position = new Vector3(0, y, 0);
            player.Play("3");
            Assert.Equal(3 * step, ballTransform.position.x, 3);
            // Net −1 means one of the three frames moved up and two moved down; net +1 is the
            // reverse.
            Assert.Equal(steps * step, ballTransform.position.y - y, 3);
        }
    }

    [Fact]
    public void BallTurnsBackAtEitherPaddle() {
        var player = NewPlayer();
        var ballTransform = player.ballObject.transform;
        // Box 7.45–7.75 is clear of the paddle's 7.85–8.15, and one step of about 0.118 at speed
        // 10 reaches 7.718, so the box reaches 7.868 and overlaps.
        ballTransform.position = new Vector3(7.6f, 0, 0);
        player.Play("3");
        Assert.True(ballTransform.position.x < 7.6f);
        ballTransform.position = new Vector3(-7.6f, 0, 0);
        player.Play("3");
        Assert.True(ballTransform.position.x > -7.6f);
    }

    [Fact]
    public void GoalsScoreForTheOtherPlayerAndPutTheBallBack() {
        var player = NewPlayer();
        var ballTransform = player.ballObject.transform;
        // At 9.5 the ball overlaps the right goal, so the first frame scores for the left player.
        ballTransform.position = new Vector3(9.5f, 0, 0);
        player.Play("1");
        Assert.Equal((1, 0), (Left_score.Left_value, Left_score.Right_value));
        Assert.Equal(new Vector3(0, 0, 0), ballTransform.position);
        // Symmetric to the right goal: 0.5 × 2 = 1 < 1.3, so the right player scores.
        ballTransform.position = new Vector3(-9.5f, 0, 0);
        Assert.Contains("Score 1:1", player.Play("2"));
    }

    [Theory]
    [InlineData("W", "S", true)]
    [InlineData("UpArrow", "DownArrow", false)]
    [InlineData("PointerDownUp", "PointerUpUp PointerDownDown", true)]
    public void PaddlesMoveByTheirControlsAndAreHeldAtTheTopAndBottom(string up, string down, bool left) {
        var player = NewPlayer();
        var paddle = (left ? player.leftPaddle : player.rightPaddle).transform;
        // 100 and 200 frames are more than enough to reach either limit, so the asserts check the
        // clamp and not the speed.
        player.Play("100 " + up);
        Assert.InRange(paddle.position.y, 5f, 5.2f);
        player.Play("200 " + down);
        Assert.InRange(paddle.position.y, -5.2f, -5f);
    }

    [Fact]
    public void OnScreenButtonsMoveTheLeftPaddleUntilLetGo() {
        var player = NewPlayer();
        var paddle = player.leftPaddle.transform;
        // The pressed state outlives the line, unlike keys, so only PointerUpDown stops the
        // paddle.
        player.Play("10 PointerDownDown");
        float pressed = paddle.position.y;
        player.Play("10 PointerUpDown");
        Assert.True(pressed < 0 && paddle.position.y == pressed);
    }

    [Fact]
    public void EscapeHeldPausesOnceAndEscapeOrResumeGoesOn() {
        var player = NewPlayer();
        var ballTransform = player.ballObject.transform;
        // Escape counts as pressed only in the first of the two frames, so the pause toggles once.
        Assert.Contains("PAUSED", player.Play("2 Escape"));
        var frozen = ballTransform.position;
        player.Play("10");
        // With timeScale 0, deltaTime is 0, so nothing moves.
        Assert.Equal((0f, frozen), (Time.timeScale, ballTransform.position));
        Assert.DoesNotContain("PAUSED", player.Play("2 Escape"));
        Assert.NotEqual(frozen, ballTransform.position);
        player.Play("Escape");
        Assert.DoesNotContain("PAUSED", player.Play("Resume"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void QuitToTheMainMenuClearsTheScoreAndThePause() {
        var player = NewPlayer();
        // Set directly so that the reset to 0 can be seen.
        Left_score.Left_value = Left_score.Right_value = 3;
        player.Play("Escape");
        Assert.StartsWith("scene 0", player.Play("Quit"));
        Assert.Equal((0, 0, 1f, false), (Left_score.Left_value, Left_score.Right_value, Time.timeScale, Pause_menu.IsPaused));
    }
}
