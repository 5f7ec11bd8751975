/*
 * Plays level_one to its end and checks the final score, time bonuses, record, stars, level-two
 * unlock, banner and boat, as well as the game-over menu, the run timer and the help screen. Level
 * takes box 1, BoxesToEight lands on boxes 2 to 8 in order, and landing at Scene.boatSpot then
 * finishes the run. The results are read from drawn GUI text and from PlayerPrefs, which later
 * runs and levels read.
 */
using UnityEngine;
using Xunit;

public class EndTests : Frames
{
	/// <summary>Boxes 2 to 8 after box 1: the boat comes at box 8.</summary>
	static GameObject BoxesToEight(GameObject player)
	{
		// The boxes must be taken in order, because a box out of order ends the run.
		for (int n = 2; n <= 8; n++) LandOn(player, "topBox" + n);
		return Find("fishing_boat(Clone)");
	}

	[Fact]
	public void BoatAfterBoxEightWinsWithBonusRecordAndStars()
	{
		var player = Level("level_one");
		var boat = BoxesToEight(player);
		Assert.True(boat.transform.position == Scene.boatSpot);
		// Elapsed time is about 1.5 + 7 × 0.6 + 6 + 0.6 = 12.3 s, which is under 20 s but not
		// under 10 s, so the 300 bonus applies.
		Step(6);
		LandOn(player, Scene.boatSpot);
		Assert.True(Shown("Points: 1200") && Shown("300 bonus, less then 20 sec!"));
		// No earlier record exists, so 1200 is stored.
		Assert.Equal(1200, PlayerPrefs.GetInt("my_points_level_one"));
		// No life was lost, which gives three stars.
		Assert.Equal(3, PlayerPrefs.GetInt("level_one_stars"));
		Assert.Equal("false", PlayerPrefs.GetString("level_two_locked"));
		var banner = Find("winnerBanner").GetComponent<GUIText>();
		bool shown = false, hidden = false;
		// Over 60 frames the banner is seen both on and off, so it blinks.
		for (int frame = 0; frame < 60; frame++, Host.Step()) { shown |= banner.enabled; hidden |= !banner.enabled; }
		Assert.True(shown && hidden);
	}

	[Fact]
	public void LivesRateTheStarsAndWaterAfterBoxEightSinksTheBoat()
	{
		PlayerPrefs.SetInt("my_points_level_one", 1500);
		var player = Level("level_one");
		// The water entry costs a life and 50 points, and the run ends with two stars. The time is
		// 1.5 + 0.6 + 0.6 + 4.2 + 0.6 = 7.5 s, which is under 10 s.
		LandOn(player, water);
		LandOn(player, "topBox1");
		BoxesToEight(player);
		LandOn(player, Scene.boatSpot);
		// Under 10 s all three bonuses stack: 800 - 50 + 100 + 600.
		Assert.True(Shown("Points: 1450") && Shown("500 bonus, less then 10 sec!"));
		// A lower score keeps the record.
		Assert.Equal(1500, PlayerPrefs.GetInt("my_points_level_one"));
		Assert.Equal(2, PlayerPrefs.GetInt("level_one_stars"));
		// With two stars the unlock key is never written.
		Assert.Equal("", PlayerPrefs.GetString("level_two_locked"));

		// DeleteAll clears the record and the stars, so the second run starts with no saved state.
		PlayerPrefs.DeleteAll();
		player = Level("level_one");
		BoxesToEight(player);
		LandOn(player, water);
		// Water after box 8 sinks the boat instead of winning.
		Assert.True(Shown("Boat gone!"));
		Assert.Null(Find("fishing_boat(Clone)"));
		Assert.Equal("OPS..", Find("winnerBanner").GetComponent<GUIText>().text);
		Assert.Equal(2, PlayerPrefs.GetInt("level_one_stars"));
	}

	[Fact]
	public void GameOverScreenReloadsOrGoesToTheMenu()
	{
		PlayerPrefs.SetInt("my_points_level_one", 500);
		// The run is in level_one, but RELOAD loads level_two, which follows the stored my_level.
		PlayerPrefs.SetInt("my_level", 2);
		var player = Level("level_one");
		LandOn(player, water);
		LandOn(player, "topBox1");
		// A click on the lives icon: the engine sends OnMouseUp.
		Find("lives").SendMessage("OnMouseUp");
		Host.Step();
		Assert.True(Shown("Game stopped!") && Shown("Points: 50") && Shown("Record: 500"));
		Assert.True(HealthControl.IS_LIFE_OVER);
		Touch(Scene.Touch("RELOAD"));
		Assert.Equal("level_two", Application.loadedLevelName);
		// Reloading restores three lives and clears the life-over flag.
		Assert.Equal(3, HealthControl.LIVES);
		Assert.False(HealthControl.IS_LIFE_OVER);

		Level("level_two");
		Find("lives").SendMessage("OnMouseUp");
		Host.Step();
		Touch(Scene.Touch("MENU"));
		Assert.Equal("level_menu", Application.loadedLevelName);
	}

	[Fact]
	public void RunTimerCountsUntilTheRunEnds()
	{
		Level("level_one");
		Step(56.5f, 0.5f);
		// A hitch: one frame steps past the minute mark.
		Host.Step(7);
		// 1.5 s from Level, 56.5 s and one 7 s frame make 65 s, shown as 1:05.
		Assert.True(Shown("Run time: 1:05"));
		Find("lives").SendMessage("OnMouseUp");
		Step(10, 0.5f);
		// After the stop, ten more seconds leave the timer at 1:05.
		Assert.True(Shown("Run time: 1:05"));
	}

	[Fact]
	public void HelpScreenLoadsLevelOne()
	{
		Host.LoadLevel("level_help");
		Host.Step();
		// At 1280×720 the help image covers the screen, centred on the origin.
		Assert.Equal(new Rect(-640, -360, 1280, 720), Find("helpScreen").GetComponent<GUITexture>().pixelInset);
		Touch(Scene.Touch("OK GOT IT!"));
		Assert.Equal("LOADING..", Find("loadingSign").GetComponent<GUIText>().text);
		Step(0.2f);
		Assert.Equal("level_one", Application.loadedLevelName);
		// OK GOT IT leaves show_help_image unwritten; DON'T SHOW AGAIN stores "false".
		Assert.Equal("", PlayerPrefs.GetString("show_help_image"));

		Host.LoadLevel("level_help");
		Host.Step();
		Touch(Scene.Touch("DON'T SHOW AGAIN!"));
		Step(0.2f);
		Assert.Equal("level_one", Application.loadedLevelName);
		Assert.Equal("false", PlayerPrefs.GetString("show_help_image"));
	}
}
