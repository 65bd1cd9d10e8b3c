/*
 * Drives one Tenniscraft per test through Player.Frame and checks what its OnGUI drew, which clips
 * played and which public fields changed. Frames feeds a run of frames holding the same keys, with
 * anyKeyDown set only on the first frame of the run, so a key held over many frames counts as one
 * press. Played places the ball, runs one frame and returns the printed clip names.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, since the engine's Input, GUI and Application are static.
public class TenniscraftTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts from a freshly created game.
	/// </summary>
	Tenniscraft game = Player.Create ();
	/// <summary>
	/// Court fills 640x480; paddles sit at x 0 and 608 (640 - 32) with y 208 = (480 - 96) / 2; the
	/// ball sits at (640 - 16) / 2 = 312 and (480 - 16) / 2 = 232.
	/// </summary>
	static string[] startOfMatch = { "courtTex 0 0 640 480", "paddle 0 208 32 96", "paddle 608 208 32 96", "ballTex 312 232 16 16" };

	public TenniscraftTests () {
		// This static flag outlives the instance, so each test clears it before running.
		Application.quitRequested = false;
	}

	void Frames (int count, params string[] keys) {
		for (int i = 0; i < count; i++)
			Player.Frame (game, keys, i == 0);
	}

	string Played (Rect ball, params string[] keys) {
		game.ballRect = ball;
		// AudioSource.Play writes clip names to the console, so capturing output shows which
		// sounds one frame played; an empty string means none.
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Frames (1, keys);
		return output.ToString ().Trim ();
	}

	[Fact]
	public void AnyKeyThen120FramesStartsAMatchFromTheStart () {
		game.scoreRight = 3;
		game.ballRect.x = 100;
		Frames (1, "space");
		// Only 119 frames have passed since the key, so the title must still show; the 120th frame
		// then shows a fresh match despite the scores and ball set above.
		Frames (118, "space");
		Assert.Equal ("titleScreen 0 0 640 480", Player.Drawn ().Single ());
		Frames (1);
		Assert.Equal (startOfMatch, Player.Drawn ());
	}

	[Fact]
	public void Fire1ServesOnlyAParkedBallInAMatch () {
		Frames (1, "Fire1");
		Assert.Equal (0, game.ballSpeed);
		Frames (119);
		Frames (1, "Fire1");
		int speed = game.ballSpeed;
		Assert.InRange (speed, 1, 8);
		Frames (1, "Fire1");
		Assert.Equal (speed, game.ballSpeed);
	}

	[Fact]
	public void UpAndDownSteerOnlyInsideTheBand () {
		Frames (1, "up");
		Assert.Equal (1, game.ballDirectionY);
		Frames (1, "down");
		Assert.Equal (0, game.ballDirectionY);
		Assert.Equal ("", Played (new Rect (312, 32, 16, 16), "up"));
		Assert.Equal (0, game.ballDirectionY);
	}

	[Fact]
	public void BallBouncesOffWallsAndPaddlesThatFollowIt () {
		Frames (120, "space");
		game.ballSpeed = 4;
		game.ballDirectionX = 0;
		game.ballDirectionY = 1;
		Assert.Equal ("pong", Played (new Rect (312, 30, 16, 16)));
		// Hitting the top wall at y 30 turns the ball down (0), and each paddle may have moved by
		// this frame.
		Assert.Equal ((0, 205f, 208f), (game.ballDirectionY, game.playerRect.y, game.enemyRect.y));
		game.ballDirectionX = 1;
		Assert.Equal ("pong", Played (new Rect (312, 440, 16, 16)));
		Assert.Equal ((1, 211f), (game.ballDirectionY, game.enemyRect.y));
		Assert.Equal ("ping", Played (new Rect (600, 220, 16, 16)));
		// A paddle hit turns the ball left and raises the speed from 4 to 6.
		Assert.Equal ((0, 6), (game.ballDirectionX, game.ballSpeed));
		Assert.Equal ("ping", Played (new Rect (20, 220, 16, 16)));
		Assert.Equal ((1, 28f), (game.ballDirectionX, game.ballRect.x));
	}

	[Fact]
	public void EachMissScoresForTheOtherSideAndTheFifthPointWins () {
		Frames (120, "space");
		game.ballSpeed = 3;
		Assert.Equal ("", Played (new Rect (-16, 100, 16, 16)));
		Assert.Equal ((0, 1, 0), (game.scoreLeft, game.scoreRight, game.ballSpeed));
		Assert.Equal (new Rect (312, 232, 16, 16), game.ballRect);
		game.scoreLeft = 4;
		// Left's fifth point plays cheer and ends the match; right's fifth point below plays boo.
		Assert.Equal ("cheer", Played (new Rect (640, 100, 16, 16)));
		Assert.Equal ("winner", game.gameState);
		game.scoreRight = 4;
		Assert.Equal ("boo", Played (new Rect (-16, 100, 16, 16)));
	}

	[Fact]
	public void WinnerScreenShowsTheWinnerUntilAnyKeyThen120Frames () {
		game.gameState = "winner";
		game.scoreLeft = 5;
		Frames (1);
		Assert.Equal ("leftWins 0 0 640 480", Player.Drawn ().Single ());
		// Scores changed during the winner screen change which screen is drawn.
		game.scoreRight = 6;
		Frames (119, "space");
		Assert.Equal ("rightWins 0 0 640 480", Player.Drawn ().Single ());
		Frames (1);
		Assert.Equal ("title", game.gameState);
	}

	[Fact]
	public void EscapeQuitsAtOnceOnTheTitleAndAfter120FramesInAMatch () {
		Frames (1, "escape");
		Assert.True (Application.quitRequested);
		Application.quitRequested = false;
		game.gameState = "game";
		Frames (5, "escape");
		Frames (118);
		Assert.False (Application.quitRequested);
		Frames (1);
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void MatchDrawsAScoreBallForEachPoint () {
		Frames (120, "space");
		game.scoreLeft = 2;
		game.scoreRight = 1;
		Frames (1);
		Assert.Equal (startOfMatch.Concat (new[] { "ballTex 32 8 16 16", "ballTex 56 8 16 16", "ballTex 584 8 16 16" }), Player.Drawn ());
	}
}
