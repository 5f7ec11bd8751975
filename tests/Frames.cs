using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine, with the scripts' statics as a new start of the game finds
/// them, and the example's scene builder as the level loader.
/// </summary>
public abstract class Frames
{
	// Off every box: the player drops into the water here.
	protected static readonly Vector3 water = new Vector3(-10, 0, -10);

	protected Frames()
	{
		Host.Reset();
		Host.levelLoader = Scene.Load;
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 0;
		arrowControl.IsUpArrow = arrowControl.IsDownArrow = arrowControl.IsLeftArrow = arrowControl.IsRightArrow = arrowControl.IsBouncer = arrowControl.IsRunner = false;
		ArrowControlBB.IsUpArrow = ArrowControlBB.IsDownArrow = ArrowControlBB.IsLeftArrow = ArrowControlBB.IsRightArrow = ArrowControlBB.IsBouncer = ArrowControlBB.IsRunner = false;
		HealthControl.LIVES = 3;
		HealthControl.IS_LIFE_OVER = HealthControl.IS_LIFE_UPDATED = HealthControl.IS_SHOW_MENU = false;
	}

	protected static void Step(float seconds, float frame = 0.02f)
	{
		for (int n = (int)Math.Round(seconds / frame); n > 0; n--) Host.Step(frame);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Shown(string text) { return GUI.drawn.Any(d => d.text == text); }

	protected static void Touch(Touch touch)
	{
		Input.touches = new[] { touch };
		Host.Step();
		Input.touches = new Touch[0];
	}

	/// <summary>Loads the level and lets the spawned character drop onto box 1.</summary>
	protected static GameObject Level(string name)
	{
		Host.LoadLevel(name);
		Step(1.5f);
		return Find("worker(Clone)");
	}

	/// <summary>Puts the player 2 units above the spot and lets it fall there.</summary>
	protected static void LandOn(GameObject player, Vector3 spot)
	{
		player.transform.position = spot + new Vector3(0, 2, 0);
		Step(0.6f);
	}

	protected static void LandOn(GameObject player, string box) { LandOn(player, Find(box).transform.position); }

	/// <summary>A camera looking along +z, a wide box whose top is at y 1, and the character prefab cloned at the spot.</summary>
	protected static ThirdPersonController Player(Vector3 at, string floorTag = "Untagged")
	{
		Scene.Add<Camera>("Main Camera").tag = "MainCamera";
		Scene.Box("floor", new Vector3(0, 0.5f, 0), new Vector3(100, 1, 100), floorTag);
		return ((Transform)UnityEngine.Object.Instantiate(Scene.Character("worker"), at, Quaternion.identity)).GetComponent<ThirdPersonController>();
	}
}
