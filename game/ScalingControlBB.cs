/*
 * Places and sizes six GUI textures once, in Start, from the screen size and DPI. For each
 * texture, the pixelInset is copied, x is set to a multiple of Screen.width and y to a negated
 * multiple of Screen.height, and the size is set to 100 or 150 pixels depending on DPI. The rect
 * is then assigned back. The up and down arrows share one x, the left and right arrows share one
 * y, and the bouncer and runner share one x.
 */
using System;
using UnityEngine;

[Serializable]
public class ScalingControlBB : MonoBehaviour
{
	public GUITexture myUpArrow;

	public GUITexture myDownArrow;

	public GUITexture myLeftArrow;

	public GUITexture myRightArrow;

	public GUITexture myBouncer;

	public GUITexture myRunner;

	public virtual void Start()
	{
		// Unity reports 0 here when it cannot read the DPI, so such devices take the 100-pixel
		// branch.
		var dpi = Screen.dpi;
		// Example: with Screen.width 1280 the up and down arrows get x = 1280 × 7.25 = 9280
		// pixels.
		var arrowX = Screen.width * 7.25F;
		var upArrowY = -(Screen.height * 11.4528F);
		// Rect is a struct, so this is a copy; edits only take effect when it is assigned back to
		// pixelInset below.
		var upRect = myUpArrow.pixelInset;
		upRect.x = arrowX;
		upRect.y = upArrowY;
		if (dpi < 300)
		{
			upRect.width = 100;
			upRect.height = 100;
		}
		else
		{
			upRect.width = 150;
			upRect.height = 150;
		}
		myUpArrow.pixelInset = upRect;

		// Example: with Screen.height 720, downArrowY = -(720 × 11.68) = -8409.6.
		var downArrowY = -(Screen.height * 11.68F);
		var downRect = myDownArrow.pixelInset;
		downRect.x = arrowX;
		downRect.y = downArrowY;
		if (dpi < 300)
		{
			downRect.width = 100;
			downRect.height = 100;
		}
		else
		{
			downRect.width = 150;
			downRect.height = 150;
		}
		myDownArrow.pixelInset = downRect;

		var leftArrowX = Screen.width * 7.18F;
		var sideArrowY = -(Screen.height * 11.57F);
		var leftRect = myLeftArrow.pixelInset;
		leftRect.x = leftArrowX;
		leftRect.y = sideArrowY;
		if (dpi < 300)
		{
			leftRect.width = 100;
			leftRect.height = 100;
		}
		else
		{
			leftRect.width = 150;
			leftRect.height = 150;
		}
		myLeftArrow.pixelInset = leftRect;

		var rightArrowX = Screen.width * 7.32F;
		var rightRect = myRightArrow.pixelInset;
		rightRect.x = rightArrowX;
		rightRect.y = sideArrowY;
		if (dpi < 300)
		{
			rightRect.width = 100;
			rightRect.height = 100;
		}
		else
		{
			rightRect.width = 150;
			rightRect.height = 150;
		}
		myRightArrow.pixelInset = rightRect;

		var bouncerX = Screen.width * 20.68F;
		var bouncerY = -(Screen.height * 2.57F);
		var bouncerRect = myBouncer.pixelInset;
		bouncerRect.x = bouncerX;
		bouncerRect.y = bouncerY;
		if (dpi < 300)
		{
			bouncerRect.width = 100;
			bouncerRect.height = 100;
		}
		else
		{
			bouncerRect.width = 150;
			bouncerRect.height = 150;
		}
		myBouncer.pixelInset = bouncerRect;

		// The runner shares the bouncer's x; its y is computed the same way with a larger factor,
		// which gives a more negative value on the same screen.
		var runnerX = Screen.width * 20.68F;
		var runnerY = -(Screen.height * 2.82F);
		var runnerRect = myRunner.pixelInset;
		runnerRect.x = runnerX;
		runnerRect.y = runnerY;
		if (dpi < 300)
		{
			runnerRect.width = 100;
			runnerRect.height = 100;
		}
		else
		{
			runnerRect.width = 150;
			runnerRect.height = 150;
		}
		myRunner.pixelInset = runnerRect;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
