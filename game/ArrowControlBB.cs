/*
 * Turns screen touches on six GUI textures into static flags that other scripts can poll: four
 * direction flags, of which a press sets one and clears the other three, plus separate bouncer and
 * runner flags. Each LateUpdate runs TapSelect over Input.touches. A touch that begins or stays
 * still on a button sets its flag and tints that button toward red. A touch that ends on a button
 * clears flags and restores colors. Start must run before any tap so that normalArrowColor holds
 * the up arrow's starting color, which every reset uses; the flags are static, so all instances
 * share them.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowControlBB : MonoBehaviour
{
	public GUITexture myUpArrow;

	public GUITexture myDownArrow;

	public GUITexture myLeftArrow;

	public GUITexture myRightArrow;

	/// <summary>
	/// Static, so other scripts read these through the class name without a reference, and every
	/// instance of the component writes the same four values.
	/// </summary>
	[NonSerialized]
	public static bool IsUpArrow;

	[NonSerialized]
	public static bool IsDownArrow;

	[NonSerialized]
	public static bool IsLeftArrow;

	[NonSerialized]
	public static bool IsRightArrow;

	public GUITexture myBouncer;

	[NonSerialized]
	public static bool IsBouncer;

	public GUITexture myRunner;

	[NonSerialized]
	public static bool IsRunner;

	/// <summary>
	/// Taken from the up arrow in Start and then used to reset all six textures, so any value set
	/// in the inspector is overwritten when the scene starts.
	/// </summary>
	public Color normalArrowColor;

	public virtual void Start()
	{
		normalArrowColor = myUpArrow.color;
	}

	public virtual void Update()
	{
	}

	public virtual void LateUpdate()
	{
		// Unity runs every Update before any LateUpdate, so other scripts' Update methods see the
		// flags set by the previous frame's touches.
		TapSelect();
	}

	/// <summary>
	/// Handles touches in array order, so if two fingers press different arrows in one frame, the
	/// later touch's direction wins. A Moved or Canceled touch matches neither branch and changes
	/// nothing, so dragging a finger off an arrow leaves its flag set.
	/// </summary>
	public virtual void TapSelect()
	{
		var touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			if (touches[i].phase == TouchPhase.Began || touches[i].phase == TouchPhase.Stationary)
			{
				// Example: a touch that begins on the up arrow sets IsUpArrow and clears the other
				// three, making a single held direction.
				if (myUpArrow.HitTest(touches[i].position, Camera.main))
				{
					IsUpArrow = true;
					IsDownArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					// Color.Lerp clamps t to the range 0 to 1, so once Time.time passes one second
					// the pressed arrow becomes fully red; earlier it is only partly blended.
					myUpArrow.color = Color.Lerp(myUpArrow.color, Color.red, Time.time);
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
				}
				if (myDownArrow.HitTest(touches[i].position, Camera.main))
				{
					IsDownArrow = true;
					IsUpArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					myDownArrow.color = Color.Lerp(myUpArrow.color, Color.red, Time.time);
					myUpArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
				}
				if (myLeftArrow.HitTest(touches[i].position, Camera.main))
				{
					IsLeftArrow = true;
					IsUpArrow = false;
					IsDownArrow = false;
					IsRightArrow = false;
					myLeftArrow.color = Color.Lerp(myUpArrow.color, Color.red, Time.time);
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
				}
				if (myRightArrow.HitTest(touches[i].position, Camera.main))
				{
					IsRightArrow = true;
					IsUpArrow = false;
					IsDownArrow = false;
					IsLeftArrow = false;
					myRightArrow.color = Color.Lerp(myUpArrow.color, Color.red, Time.time);
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
				}
				// Only this button's flag is set here; tapping the bouncer tints the runner back
				// to normal but leaves IsRunner unchanged.
				if (myBouncer.HitTest(touches[i].position, Camera.main))
				{
					IsBouncer = true;
					myBouncer.color = Color.Lerp(myRunner.color, Color.red, Time.time);
					myRunner.color = normalArrowColor;
				}
				if (myRunner.HitTest(touches[i].position, Camera.main))
				{
					IsRunner = true;
					myRunner.color = Color.Lerp(myRunner.color, Color.red, Time.time);
					myBouncer.color = normalArrowColor;
				}
				// Runs HitTest again on all six textures. A touch that misses every button
				// restores all colors but leaves every flag as it was.
				if (!myUpArrow.HitTest(touches[i].position, Camera.main) && !myDownArrow.HitTest(touches[i].position, Camera.main) && !myLeftArrow.HitTest(touches[i].position, Camera.main) && !myRightArrow.HitTest(touches[i].position, Camera.main) && !myRunner.HitTest(touches[i].position, Camera.main) && !myBouncer.HitTest(touches[i].position, Camera.main))
				{
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
					myBouncer.color = normalArrowColor;
					myRunner.color = normalArrowColor;
				}
			}
			else if (touches[i].phase == TouchPhase.Ended)
			{
				// Lifting a finger from any one arrow clears all four direction flags and resets
				// all six colors. A touch that ends off the arrows clears nothing, so the last
				// direction stays set.
				if (myUpArrow.HitTest(touches[i].position, Camera.main))
				{
					IsUpArrow = false;
					IsDownArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
					myRunner.color = normalArrowColor;
					myBouncer.color = normalArrowColor;
				}
				if (myDownArrow.HitTest(touches[i].position, Camera.main))
				{
					IsUpArrow = false;
					IsDownArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
					myRunner.color = normalArrowColor;
					myBouncer.color = normalArrowColor;
				}
				if (myLeftArrow.HitTest(touches[i].position, Camera.main))
				{
					IsUpArrow = false;
					IsDownArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
					myRunner.color = normalArrowColor;
					myBouncer.color = normalArrowColor;
				}
				if (myRightArrow.HitTest(touches[i].position, Camera.main))
				{
					IsUpArrow = false;
					IsDownArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
					myRunner.color = normalArrowColor;
					myBouncer.color = normalArrowColor;
				}
				// Ending on the bouncer clears only IsBouncer; the direction flags and IsRunner
				// keep their values.
				if (myBouncer.HitTest(touches[i].position, Camera.main))
				{
					IsBouncer = false;
					myBouncer.color = normalArrowColor;
					myRunner.color = normalArrowColor;
				}
				if (myRunner.HitTest(touches[i].position, Camera.main))
				{
					IsRunner = false;
					myRunner.color = normalArrowColor;
					myBouncer.color = normalArrowColor;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
