/*
 * Checks the two touch control scripts, arrowControl and ArrowControlBB, with their scaling
 * scripts. Frames.Touch holds a touch for one frame, and the scripts set static direction, bouncer
 * and runner flags, tint the buttons and place them from screen size and dpi. Because the flags
 * are static, touches on one set are seen in both scripts' fields.
 */
using UnityEngine;
using Xunit;

public class TouchTests : Frames
{
	static GUITexture Button(GameObject controls, string name)
	{
		var control = controls.GetComponent<MonoBehaviour>();
		// The button is read by reflection as a public field named after it, on the first
		// MonoBehaviour of the controls object.
		return (GUITexture)control.GetType().GetField(name).GetValue(control);
	}

	[Fact]
	public void UpButtonTouchSetsItsFlagTintsItAndWalksThePlayer()
	{
		var player = Level("level_one");
		var up = Find("myUpArrow").GetComponent<GUITexture>();
		Color resting = up.color;
		Vector3 start = player.transform.position;
		// Began on the up button sets only the up flag and tints only that button red.
		Touch(Scene.Touch(up, TouchPhase.Began));
		Assert.True(arrowControl.IsUpArrow);
		Assert.False(arrowControl.IsDownArrow || arrowControl.IsLeftArrow || arrowControl.IsRightArrow);
		Assert.Equal(Color.red, up.color);
		Assert.Equal(resting, Find("myDownArrow").GetComponent<GUITexture>().color);
		Step(1);
		Vector3 walked = player.transform.position - start;
		Vector3 ahead = Find("Main Camera").transform.TransformDirection(Vector3.forward);
		// The walk runs along the camera's forward direction.
		Assert.True(walked.magnitude > 1 && Vector3.Dot(walked.normalized, ahead) > 0.99f);
	}

	[Fact]
	public void EachControlKeepsItsOwnRules()
	{
		Step(1);
		var a = Scene.Buttons(typeof(arrowControl), typeof(ScalingControl));
		var bb = Scene.Buttons(typeof(ArrowControlBB), typeof(ScalingControlBB));
		// One frame lets both control sets run before their buttons are read.
		Host.Step();
		var up = Scene.Touch(Button(a, "myUpArrow"), TouchPhase.Began);

		Touch(Scene.Touch(Button(a, "myBouncer"), TouchPhase.Began));
		Touch(Scene.Touch(Button(a, "myRunner"), TouchPhase.Began));
		Touch(up);
		Assert.True(arrowControl.IsBouncer && arrowControl.IsRunner && arrowControl.IsUpArrow);
		// Touches on arrowControl's buttons also set ArrowControlBB's flags.
		Assert.True(ArrowControlBB.IsBouncer && ArrowControlBB.IsRunner && ArrowControlBB.IsUpArrow);

		// Released over a direction: the four directions clear, bouncer and runner stay.
		up.phase = TouchPhase.Ended;
		Touch(up);
		Assert.False(arrowControl.IsUpArrow || ArrowControlBB.IsUpArrow);
		Assert.True(arrowControl.IsBouncer && arrowControl.IsRunner && ArrowControlBB.IsBouncer && ArrowControlBB.IsRunner);

		// A touch on no button: arrowControl clears every flag, ArrowControlBB keeps them; both restore the tints.
		Touch(new Touch { phase = TouchPhase.Began, position = new Vector2(640, 700) });
		Assert.False(arrowControl.IsBouncer || arrowControl.IsRunner);
		Assert.True(ArrowControlBB.IsBouncer && ArrowControlBB.IsRunner);
		// ArrowControlBB's up and runner buttons share the restored tint.
		Assert.Equal(Button(bb, "myUpArrow").color, Button(bb, "myRunner").color);

		// arrowControl acts on Moved, ArrowControlBB on Stationary.
		Touch(Scene.Touch(Button(a, "myLeftArrow"), TouchPhase.Moved));
		Touch(Scene.Touch(Button(bb, "myRightArrow"), TouchPhase.Stationary));
		Assert.True(arrowControl.IsLeftArrow && ArrowControlBB.IsRightArrow);
		Assert.False(ArrowControlBB.IsLeftArrow || arrowControl.IsRightArrow);
	}

	[Fact]
	public void ButtonsArePlacedAndSizedFromScreenSizeAndDpi()
	{
		Screen.width = Screen.height = 1000;
		foreach (float dpi in new[] { 0f, 300f })
		{
			Screen.dpi = dpi;
			var a = Scene.Buttons(typeof(arrowControl), typeof(ScalingControl));
			var bb = Scene.Buttons(typeof(ArrowControlBB), typeof(ScalingControlBB));
			Host.Step();
			// Below 300 dpi arrowControl's buttons are 100 pixels and at 300 dpi 200;
			// ArrowControlBB's bouncer is 100 or 150.
			float size = dpi < 300 ? 100 : 200;
			// The same x and y are expected at both dpi values, so only width and height follow
			// dpi.
			var expected = new (string, float, float)[] { ("myUpArrow", 7250, -11452.8f), ("myDownArrow", 7250, -11650), ("myLeftArrow", 7180, -11551.9f), ("myRightArrow", 7320, -11551.9f), ("myBouncer", 20680, -2570), ("myRunner", 20680, -2820) };
			foreach (var (name, x, y) in expected)
			{
				Rect inset = Button(a, name).pixelInset;
				Assert.Equal(x, inset.x, 0.01);
				Assert.Equal(y, inset.y, 0.01);
				Assert.Equal(size, inset.width);
				Assert.Equal(size, inset.height);
			}
			Assert.Equal(dpi < 300 ? 100 : 150, Button(bb, "myBouncer").pixelInset.width);
		}
	}
}
