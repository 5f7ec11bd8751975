/*
 * Adds single obstacle, destroyer, first-person and logging scripts to bare objects and checks
 * their effect after set amounts of simulated time. Most checks compare rotation, position,
 * velocity or enabled flags at fixed times, so they depend on the per-second rates and timings
 * those scripts use. Collisions and console output are driven or captured by hand.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ObstacleTests : Frames
{
	/// <summary>
	/// Rotating a fixed off-axis probe by both rotations and comparing the results avoids the sign
	/// ambiguity of quaternions, since q and -q are the same rotation.
	/// </summary>
	static void Turned(Component c, Vector3 axis, float degrees)
	{
		Vector3 probe = new Vector3(0.3f, 0.5f, 0.8f);
		Assert.True((c.transform.rotation * probe - Quaternion.AngleAxis(degrees, axis) * probe).magnitude < 1e-3f);
	}

	[Fact]
	public void ObstaclesSpinSlideRiseJitterKickAndFlicker()
	{
		var cog = Scene.Add<cogControl>("cog");
		var cog1 = Scene.Add<cogControl_1>("cog1");
		var cube = Scene.Add<rotateCubeControl>("cube");
		var cylinder = Scene.Add<cylinderControl>("cylinder");
		var window = Scene.Add<windowRotateControl>("window");
		var slider = Scene.Add<testControl>("slider");
		var block = Scene.Add<BlockControl>("block");
		var jitter = Scene.Add<block78_control>("jitter");
		var kicked = Scene.Add<blockRandomControl>("kicked");
		kicked.gameObject.AddComponent<Rigidbody>();
		var flicker = Scene.Box("flicker", Vector3.zero, Vector3.zero).AddComponent<boxFlickerControl>();
		flicker.boxTransform = Scene.Box("partner", Vector3.zero, Vector3.zero).transform;

		Step(1);
		// After 1 s the cogs, cube and cylinder have turned 100° about their axes, and the window
		// has turned 200°.
		Turned(cog, Vector3.right, 100);
		Turned(cog1, Vector3.left, 100);
		Turned(cube, Vector3.left, 100);
		Turned(cylinder, Vector3.up, 100);
		Turned(window, Vector3.forward, 200);
		// After 1 s the slider has moved one unit along x and the block one unit up.
		Assert.Equal(1, slider.transform.position.x, 1e-3);
		Assert.Equal(1, block.transform.position.y, 1e-3);
		Assert.NotEqual(Vector3.forward, jitter.transform.rotation * Vector3.forward);
		// Flicker is on at 1 s, off with its partner at 2.2 s and on again by 4 s.
		Assert.True(flicker.collider.enabled && flicker.renderer.enabled);

		Step(1.2f);
		Assert.False(flicker.collider.enabled || flicker.renderer.enabled || flicker.boxTransform.gameObject.collider.enabled || flicker.boxTransform.gameObject.renderer.enabled);
		Step(1.8f);
		// Each kick adds 500 × deltaTime = 10 upwards; one comes at least every 3 s.
		Assert.True(kicked.gameObject.rigidbody.velocity.y >= 10 && kicked.transform.position.y > 0);
		// The block turned down after about 3 s.
		Assert.Equal(2, block.transform.position.y, 0.1);
		Step(1);
		Assert.True(flicker.renderer.enabled && flicker.boxTransform.gameObject.collider.enabled);
	}

	[Fact]
	public void DestroyersRemoveTheirObjectAfterItsTime()
	{
		var lifetime = Scene.Add<lifetimeControl>("lifetime");
		// destroyTime 1 keeps the object at 0.9 s and removes it by 1.1 s.
		lifetime.destroyTime = 1;
		var keeping = Scene.Add<TimedObjectDestructor>("keeping");
		// With detachChildren set the child survives its parent; the "taking" object, which lacks
		// it, takes its child with it at 0.5 s.
		keeping.detachChildren = true;
		new GameObject("kept child").transform.parent = keeping.transform;
		var taking = Scene.Add<TimedObjectDestructor>("taking");
		taking.timeOut = 0.5f;
		new GameObject("taken child").transform.parent = taking.transform;

		Step(0.9f);
		Assert.NotNull(Find("lifetime"));
		Assert.NotNull(Find("keeping"));
		Assert.Null(Find("taking"));
		Assert.Null(Find("taken child"));
		Step(0.2f);
		Assert.Null(Find("lifetime"));
		Assert.Null(Find("keeping"));
		Assert.NotNull(Find("kept child"));
	}

	[Fact]
	public void FirstPersonInputMovesTheCharacterThroughItsMotor()
	{
		Scene.Box("floor", new Vector3(0, 0.5f, 0), new Vector3(100, 1, 100));
		var fps = Scene.Add<FPSInputController>("fps", new Vector3(0, 3, 0));
		fps.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Step(1);
		// The controller spawns at y 3 over a floor whose top is at y 1 and settles there.
		Assert.Equal(new Vector3(0, 1, 0), fps.transform.position);

		Input.SetAxis("Vertical", 1);
		Step(0.5f);
		// The motor, added first, moves before the input controller sets its input: one frame behind.
		Assert.Equal(2.88f, fps.transform.position.x, 1e-3);

		Input.SetAxis("Vertical", 0);
		// Jump is held for one frame. After 0.2 s the character is above 1.5, and after 1 s more
		// it is back on the floor.
		Input.SetButton("Jump", true);
		Host.Step();
		Input.SetButton("Jump", false);
		Step(0.2f);
		Assert.True(fps.transform.position.y > 1.5f);
		Step(1);
		Assert.Equal(1, fps.transform.position.y, 1e-4);
	}

	[Fact]
	public void CollisionLogsPrintTheTags()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		Scene.Box("box", Vector3.zero, new Vector3(4, 1, 4), "topBox1");
		var sphere = Scene.Add<sphereControl>("sphere", new Vector3(0, 1, 0));
		sphere.gameObject.AddComponent<CharacterController>();
		Scene.Add<groundControl1>("ground1");
		Step(0.1f);
		sphere.GetComponent<CharacterController>().Move(new Vector3(0, -1, 0));
		// No physics engine runs triggers: this does the engine's part.
		sphere.SendMessage("OnTriggerEnter", Find("box").GetComponent<Collider>());
		// Standard output is restored before the assertions read the captured log.
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("groud1 contor started", log.ToString());
		Assert.Contains("sphere colided with: topBox1", log.ToString());
		Assert.Contains("sp collision with: topBox1", log.ToString());
	}
}
