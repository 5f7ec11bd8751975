/*
 * Plays level_one, level_two and level_three through the Frames helpers and checks box order,
 * scoring, lives, hazards, character choice, HUD sizing and which blockers each level hides. Each
 * test loads a level through the host and steps simulated time. It moves the spawned character by
 * placing it above a spot and letting it fall, then reads renderers, colliders, drawn GUI text and
 * played audio clips. PlayerPrefs are written before the load, so the level's start-up reads them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CourseTests : Frames
{
	/// <summary>
	/// Checks only the renderer flag; a hidden object can still have an enabled collider, so the
	/// tests check colliders separately.
	/// </summary>
	static bool Visible(string name) { return Find(name).renderer.enabled; }

	[Fact]
	public void BoxesInOrderScoreOnceAndRevealTheNextCube()
	{
		PlayerPrefs.SetString("stopMusic", "false");
		Host.LoadLevel("level_one");
		// One frame runs the level's start-up; box 2 is then hidden and not solid until box 1 is
		// scored.
		Host.Step();
		Assert.False(Visible("Cube2") || Find("topBox2").collider.enabled);
		// In 1.5 s the spawned worker drops onto box 1, which turns green and reveals box 2 but
		// not box 3.
		Step(1.5f);
		var player = Find("worker(Clone)");
		Assert.Equal(Color.green, Find("topBox1").renderer.material.color);
		Assert.True(Visible("Cube2") && Visible("topBox2") && Find("topBox2").collider.enabled);
		Assert.False(Visible("Cube3"));
		LandOn(player, "topBox2");
		Step(1);
		// Two boxes taken in order show 200 points.
		Assert.True(Shown("Points: 200"));
		Assert.Equal(Color.green, Find("topBox2").renderer.material.color);
		Assert.True(Visible("Cube3"));
		// Each scored box plays box_step once on the player's AudioSource, so two boxes give two
		// clips.
		Assert.Equal(new[] { "box_step", "box_step" }, player.GetComponent<AudioSource>().played.Select(c => c.name));
	}

	[Fact]
	public void BoxOutOfOrderEndsTheRun()
	{
		var player = Level("level_one");
		// Box 3's collider is turned on here because the level keeps it off until box 2 is scored.
		Find("topBox3").collider.enabled = true;
		LandOn(player, "topBox3");
		Assert.True(Shown("Junmp out of order!"));
		Assert.True(Shown("Points: 200"));
	}

	[Fact]
	public void WaterCostsOneLifePerEntryAndTheLastLifeEndsTheRun()
	{
		var player = Level("level_one");
		var hud = Find("lives").GetComponent<GUITexture>();
		// One water entry after box 1 takes lives from 3 to 2 and points from 100 to 50, swaps the
		// HUD texture and plays life_lost on the "audio" object.
		LandOn(player, water);
		Step(1);
		Assert.Equal(2, HealthControl.LIVES);
		Assert.True(Shown("Points: 50"));
		Assert.Equal("life_2_remain", hud.texture.name);
		Assert.Equal(new[] { "life_lost" }, Find("audio").GetComponent<AudioSource>().played.Select(c => c.name));
		Assert.True(Find("water_wake(Clone)").transform.position == player.transform.position - new Vector3(0, 4, 0));
		Input.SetAxis("Vertical", 1);
		Step(0.3f);
		Assert.True(player.GetComponent<Animation>()["swim"].enabled);
		Input.SetAxis("Vertical", 0);

		// Box 1 is already scored, so landing on it again adds nothing and the next entry takes 50
		// to 0.
		LandOn(player, "topBox1");
		LandOn(player, water);
		Assert.Equal(1, HealthControl.LIVES);
		Assert.True(Shown("Points: 0"));
		LandOn(player, "topBox1");
		LandOn(player, water);
		// On the last life LIVES stays at 1, while the run ends and the HUD shows the zero-lives
		// texture.
		Assert.Equal(1, HealthControl.LIVES);
		Assert.True(Shown("Life over!"));
		Assert.Equal("life_0_remain", hud.texture.name);
	}

	[Fact]
	public void LandmineExplodesAndBlockCylinderSetsTheOrbit()
	{
		Scene.Box("mine", new Vector3(20, 0.6f, 0), new Vector3(2, 1, 2), "landmine");
		var player = Player(new Vector3(20, 2, 0), "blockCylinder").gameObject;
		new GameObject("bcCube");
		Step(0.6f);
		Assert.True(Shown("Jump higher next time!"));
		Assert.NotNull(Find("eplo(Clone)"));
		Assert.Null(Find("mine"));

		// On the blockCylinder floor, 0.3 s after landing at (2, 0, 0) the player is still 2 units
		// from the y axis and has moved to z below -1.
		LandOn(player, new Vector3(2, 0, 0));
		Step(0.3f);
		Vector3 p = player.transform.position;
		Assert.Equal(2, new Vector3(p.x, 0, p.z).magnitude, 1e-3);
		Assert.True(p.z < -1);
	}

	[Fact]
	public void ChosenCharacterSpawnsAndTheHudFitsTheScreen()
	{
		PlayerPrefs.SetString("my_selected_character", "character_selected_max");
		Host.LoadLevel("level_one");
		Host.Step();
		Assert.Equal(new Vector3(0, 15, 0), Find("max(Clone)").transform.position);
		Assert.Null(Find("worker(Clone)"));
		Assert.Equal(new Rect(0, 0, 42, 42), Find("lives").GetComponent<GUITexture>().pixelInset);
		Step(1.5f);
		Assert.Equal("isHitGround false", Find("debugPrint").GetComponent<GUIText>().text);
		LandOn(Find("max(Clone)"), water);
		Assert.Equal("isHitGround true", Find("debugPrint").GetComponent<GUIText>().text);
	}

	[Fact]
	public void EachLevelHidesItsOwnBlockers()
	{
		// A character name with no matching character still spawns the worker.
		PlayerPrefs.SetString("my_selected_character", "anyone");
		Screen.dpi = 300;
		Host.LoadLevel("level_three");
		Host.Step();
		Assert.NotNull(Find("worker(Clone)"));
		// At 300 dpi the lives icon is 64 pixels wide; at dpi 0 it is 42.
		Assert.Equal(64, Find("lives").GetComponent<GUITexture>().pixelInset.width);
		Assert.False(Visible("blocker_2") || Visible("blocker_2_part") || Find("blocker_2_part").collider.enabled);
		// blocker_7's parts are hidden but still block.
		Assert.True(!Visible("blocker_7_part") && Find("blocker_7_part").collider.enabled);
		Assert.True(Find("blocker_maze_part").collider.enabled);

		Host.LoadLevel("level_two");
		Host.Step();
		// level_two turns off the maze blocker that level_three keeps solid, and it shows
		// blocker_2.
		Assert.False(Find("blocker_maze_part").collider.enabled || Visible("blocker_maze_part"));
		Assert.True(Visible("blocker_2"));
	}
}
