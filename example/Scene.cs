// The host's part that the engine's scene files would hold: the objects of the help screen and of a
// level, built in code, with blank placeholders for the art.
using System;
using System.Linq;
using UnityEngine;

public static class Scene
{
	// level_one's boat spot; the eight boxes run from the origin towards it.
	public static readonly Vector3 boatSpot = new Vector3(20.03349f, 0.04f, 31.86854f);

	/// <summary>Builds the named level, as Application.LoadLevel asks; level_menu is not written.</summary>
	public static void Load(string level)
	{
		if (level == "level_help") HelpScreen();
		else if (level != "level_menu") Level(level);
	}

	public static T Add<T>(string name, Vector3 position = default) where T : Component
	{
		var go = new GameObject(name);
		go.transform.position = position;
		return go.AddComponent<T>();
	}

	public static GameObject Box(string name, Vector3 position, Vector3 scale, string tag = "Untagged")
	{
		var box = Add<Collider>(name, position).gameObject;
		box.tag = tag;
		box.transform.localScale = scale;
		box.AddComponent<Renderer>();
		return box;
	}

	public static void HelpScreen()
	{
		var help = Add<showExplainedNew>("helpScreen");
		help.showPicture = help.gameObject.AddComponent<GUITexture>();
		help.loadingSignText = Add<GUIText>("loadingSign");
	}

	/// <summary>The character prefab: ThirdPersonController with its CharacterController, six blank clips and an AudioSource.</summary>
	public static Transform Character(string name)
	{
		var player = Add<ThirdPersonController>(name);
		player.tag = "Player";
		var animation = player.gameObject.AddComponent<Animation>();
		player.gameObject.AddComponent<AudioSource>();
		AnimationClip Clip(string clip)
		{
			animation.AddClip(new AnimationClip { name = clip }, clip);
			return new AnimationClip { name = clip };
		}
		player.idleAnimation = Clip("idle");
		player.walkAnimation = Clip("walk");
		player.runAnimation = Clip("run");
		player.jumpPoseAnimation = Clip("jump_pose");
		player.swimAnimation = Clip("swim");
		player.flipAnimation = Clip("flip");
		player.boxWalkingSound = new AudioClip { name = "box_step" };
		player.redCarpetWalkingSound = new AudioClip { name = "carpet_step" };
		player.winnerSound = new AudioClip { name = "winner" };
		player.groundTouchSound = new AudioClip { name = "splash" };
		player.deadSound = new AudioClip { name = "dead" };
		return Host.Prefab(player.gameObject).transform;
	}

	/// <summary>The six touch buttons, with the given control and scaling scripts on one object.</summary>
	public static GameObject Buttons(Type control, Type scaling)
	{
		var go = new GameObject("touchControls");
		var scripts = new[] { go.AddComponent(control), go.AddComponent(scaling) };
		string[] names = { "myUpArrow", "myDownArrow", "myLeftArrow", "myRightArrow", "myBouncer", "myRunner" };
		for (int i = 0; i < names.Length; i++)
		{
			// The scaling scripts' insets put the buttons on screen from these positions, whatever its size.
			var button = Add<GUITexture>(names[i], i < 4 ? new Vector3(-7, 11.7f, 0) : new Vector3(-20, 2.9f, 0));
			foreach (var script in scripts) script.GetType().GetField(names[i]).SetValue(script, button);
		}
		return go;
	}

	/// <summary>A touch at the centre of a button texture, in screen pixels (y up).</summary>
	public static Touch Touch(GUITexture button, TouchPhase phase)
	{
		Vector3 p = button.transform.position;
		Rect inset = button.pixelInset;
		return new Touch { phase = phase, position = new Vector2(p.x * Screen.width + inset.x + inset.width / 2, p.y * Screen.height + inset.y + inset.height / 2) };
	}

	/// <summary>A held touch at the centre of the GUI button drawn last frame with that text (GUI y runs down).</summary>
	public static Touch Touch(string buttonText)
	{
		Rect r = GUI.drawn.Last(d => d.text == buttonText).rect;
		return new Touch { phase = TouchPhase.Stationary, position = new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2) };
	}

	/// <summary>
	/// Camera, HUD, timer, sound, banner, touch buttons, the ground (water), Cube1..8 each with its
	/// topBox, the obstacles and blockers that the scripts look for, and the prefabs.
	/// </summary>
	public static void Level(string level)
	{
		var flat = new Vector3(boatSpot.x, 0, boatSpot.z);
		var camera = Add<Camera>("Main Camera", new Vector3(0, 5, -8));
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.LookRotation(flat);
		Box("ground", new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), "ground");
		for (int n = 1; n <= 8; n++)
		{
			Vector3 spot = flat * ((n - 1) / 8f);
			var top = Box("topBox" + n, spot + new Vector3(0, 1.05f, 0), new Vector3(5, 0.1f, 5), "topBox" + n);
			top.transform.parent = Box("Cube" + n, spot + new Vector3(0, 0.5f, 0), new Vector3(5, 1, 5)).transform;
		}
		// Off the course: what level_two and level_three reveal box by box, some of them moving.
		string[] obstacles = { "blockers", "block23", "block34", "blockCylinder", "block45", "cogWeel_1", "cogWeel_2", "blockRotateCube", "windowControl", "bcCube" };
		for (int i = 0; i < obstacles.Length; i++) Box(obstacles[i], new Vector3(-30, 1, 3 * i), new Vector3(1, 1, 1), obstacles[i] == "blockCylinder" ? "blockCylinder" : "Untagged");
		GameObject.Find("block23").AddComponent<BlockControl>();
		GameObject.Find("blockCylinder").AddComponent<cylinderControl>();
		GameObject.Find("cogWeel_1").AddComponent<cogControl>();
		GameObject.Find("cogWeel_2").AddComponent<cogControl_1>();
		GameObject.Find("blockRotateCube").AddComponent<rotateCubeControl>();
		GameObject.Find("windowControl").AddComponent<windowRotateControl>();

		var lives = Add<GUITexture>("lives", new Vector3(0.02f, 0.9f, 0));
		lives.pixelInset = new Rect(0, 0, 64, 64);
		var health = lives.gameObject.AddComponent<HealthControl>();
		// The scene's cube and blocker fields, by name; each blocker has a child to hide.
		foreach (var field in typeof(HealthControl).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			var target = GameObject.Find(field.Name.Replace("cube", "Cube"));
			if (!target)
			{
				target = Box(field.Name, new Vector3(-40, 1, 0), new Vector3(1, 1, 1));
				Box(field.Name + "_part", new Vector3(-40, 2, 0), new Vector3(1, 1, 1)).transform.parent = target.transform;
			}
			field.SetValue(health, target);
		}
		health.life_0_remain = new Texture2D { name = "life_0_remain" };
		health.life_1_remain = new Texture2D { name = "life_1_remain" };
		health.life_2_remain = new Texture2D { name = "life_2_remain" };
		health.life_3_remain = new Texture2D { name = "life_3_remain" };
		health.workerGuy = Character("worker");
		health.maxGuy = Character("max");
		health.debugPrint = Add<GUIText>("debugPrint");

		Add<timeControl>("timer");
		var sound = Add<AudioControl>("audio");
		sound.gameObject.AddComponent<AudioSource>();
		sound.groundTouchSound = new AudioClip { name = "life_lost" };
		var banner = Add<GUIText>("winnerBanner");
		banner.text = "WINNER!";
		banner.enabled = false;
		banner.gameObject.AddComponent<winnerScript>().myText = banner;
		Buttons(typeof(arrowControl), typeof(ScalingControl));
		Host.Resource("fishing_boat_jumper", Box("fishing_boat", Vector3.zero, new Vector3(5, 1, 5), "boat"));
	}
}
