/*
 * Tests the end of a round. The clock stores whole seconds counted from the moment it is started
 * and then loads the end scene. The end screen shows kills and then time, adds to the stored money
 * and clears the round's counts.
 */
using UnityEngine;
using Xunit;

/// <summary>The round's end: the clock and the end screen.</summary>
public class RoundTests : Scene
{
	[Fact]
	public void TheClockCountsFromTheStartAndLoadsTheEndScene()
	{
		Level.Clock();
		// This second passes before startCountdown and is not counted: 4.1 s after the start, 4 is
		// stored.
		Engine.Run(1f);
		END.startCountdown = true;
		Engine.Run(4.1f);
		END.end = true;
		Engine.Frame(0.02f);
		Assert.Equal(4, PlayerPrefs.GetInt("time"));
		Assert.Equal("endScene", Application.loadedLevelName);
		Assert.Empty(Engine.objects);
	}

	[Fact]
	public void TheEndScreenShowsAndPaysTheRoundThenLeavesOnAClick()
	{
		PlayerPrefs.SetInt("kills", 3);
		PlayerPrefs.SetInt("time", 100);
		PlayerPrefs.SetInt("Money", 50);
		endScene end = Level.EndScene();
		Engine.Run(1.1f);
		Assert.Equal("Kills: 3", end.text.text);
		Engine.Run(2f);
		Assert.Equal("Kills: 3\nTime: 100 seconds", end.text.text);
		// Money grows from 50 to 20250, while kills and time are reset to zero.
		Assert.Equal(20250, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("kills") + PlayerPrefs.GetInt("time"));

		Engine.pointed = Level.Make("store", "latestgame");
		Engine.Click(10f, 10f);
		Assert.Contains("play.google.com/store", Printed(() => Engine.Frame(0.02f)));
		Engine.pointed = Level.Make("back", "MainMenu");
		Engine.Click(10f, 10f);
		Engine.Frame(0.02f);
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}
}
