/*
 * Checks ThirdPersonController on the flat floor from Frames.Player: camera-relative walking, the
 * walk, run and trot speeds, jump height, animation clips, the bouncer flag and when a jump press
 * counts. Input is set through Input and the arrowControl flags, and Press holds a button for one
 * frame.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Frames
{
	/// <summary>
	/// Speed counts the CharacterController's whole velocity, vertical part included.
	/// </summary>
	static float Speed(Component player) { return player.GetComponent<CharacterController>().velocity.magnitude; }
	static bool Playing(Component player, string clip) { return player.GetComponent<Animation>()[clip].enabled; }

	static void Press(string button)
	{
		Input.SetButton(button, true);
		Host.Step();
		Input.SetButton(button, false);
	}

	[Fact]
	public void VerticalAxisWalksAlongTheCameraForwardAndFacesIt()
	{
		var player = Player(new Vector3(0, 1, 0));
		// Yaw 90 makes the camera's forward +x; the walk stays level despite the 20° pitch.
		Find("Main Camera").transform.rotation = Quaternion.Euler(new Vector3(20, 90, 0));
		Step(0.2f);
		Input.SetAxis("Vertical", 1);
		Step(1);
		Vector3 p = player.transform.position;
		// After 1 s the player is between 1.5 and 2 along x, which is less than 2 units per second
		// for the whole second.
		Assert.True(p.x > 1.5f && p.x < 2 && p.y == 1 && System.Math.Abs(p.z) < 1e-3f);
		Assert.Equal(Vector3.right, player.transform.rotation * Vector3.forward);
		Assert.Equal(2, Speed(player), 0.05);
		Assert.True(Playing(player, "walk"));
	}

	[Fact]
	public void RunTrotJumpAndClipsFollowTheState()
	{
		var player = Player(new Vector3(0, 1, 0));
		Step(0.2f);
		Assert.True(Playing(player, "idle"));

		Input.SetAxis("Vertical", 1);
		Input.SetKey(KeyCode.LeftShift, true);
		Step(1);
		Assert.Equal(6, Speed(player), 0.1);
		Assert.True(Playing(player, "run"));
		Input.SetKey(KeyCode.LeftShift, false);
		// The runner flag keeps the run speed of 6 without Shift.
		arrowControl.IsRunner = true;
		Step(0.5f);
		Assert.Equal(6, Speed(player), 0.1);

		// Past trotAfterSeconds of moving, walking is trotting.
		arrowControl.IsRunner = false;
		Step(2);
		// By now the player has moved for over 3 s, and trotting at 4 still plays the walk clip.
		Assert.Equal(4, Speed(player), 0.1);
		Assert.True(Playing(player, "walk"));

		Input.SetAxis("Vertical", 0);
		Step(1);
		float top = 0;
		Press("Jump");
		Assert.True(Playing(player, "jump_pose"));
		// The top over 50 frames (1 s) is about 1.5, so the jump rises half a unit above the floor
		// at y 1.
		for (int frame = 0; frame < 50; frame++, Host.Step()) top = System.Math.Max(top, player.transform.position.y);
		Assert.Equal(1.5f, top, 0.05);
		Assert.Equal(1, player.transform.position.y);

		// The bouncer tap jumps once and is cleared.
		arrowControl.IsBouncer = true;
		Step(0.1f);
		Assert.True(player.transform.position.y > 1.1f && !arrowControl.IsBouncer);
		Step(1);

		// A press 0.36 s before landing is dropped; one 0.1 s before landing is kept.
		player.transform.position = new Vector3(0, 3, 0);
		Step(0.1f);
		Press("Jump");
		Step(0.6f);
		Assert.Equal(1, player.transform.position.y);
		player.transform.position = new Vector3(0, 3, 0);
		Step(0.34f);
		Press("Jump");
		Step(0.2f);
		Assert.True(player.transform.position.y > 1.05f);
	}
}
