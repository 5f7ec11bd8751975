/*
 * Turns touches on six on-screen GUITextures (four direction arrows, a bouncer and a runner) into
 * public static flags. Each frame, LateUpdate runs TapSelect, which walks every touch in order. A
 * touch that begins or moves over a button sets its flag and tints it red. A touch over no button
 * clears every flag and tint. A touch that ends over a button releases it. Direction flags are
 * kept mutually exclusive, while the bouncer and runner flags are set and cleared on their own.
 */
using System;
using UnityEngine;

[Serializable]
public class arrowControl : MonoBehaviour
{
	public GUITexture myUpArrow ;
	public GUITexture myDownArrow ;
	public GUITexture myLeftArrow ;
	public GUITexture myRightArrow ;
	/// <summary>
	/// Static and NonSerialized, so every instance shares these flags and they are never saved with
	/// the scene.
	/// </summary>
	[NonSerialized]
	public static bool IsUpArrow ;
	[NonSerialized]
	public static bool IsDownArrow ;
	[NonSerialized]
	public static bool IsLeftArrow ;
	[NonSerialized]
	public static bool IsRightArrow ;
	public GUITexture myBouncer ;
	[NonSerialized]
	public static bool IsBouncer ;
	public GUITexture myRunner ;
	[NonSerialized]
	public static bool IsRunner ;
	public Color normalArrowColor ;
	public virtual void Start ()
	{
		// Requires myUpArrow to be assigned; its starting color becomes the resting tint restored
		// to all six buttons, replacing any Inspector value.
		normalArrowColor = myUpArrow.color ;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
	
	public virtual void LateUpdate ()
	{
		// Running in LateUpdate means scripts reading the flags in Update see touches from the
		// previous frame.
		TapSelect ();
	}
	
	public virtual void TapSelect ()
	{
		foreach (Touch AnyTouch in Input.touches)
		{
			// Stationary and Canceled touches match neither branch, so a held finger keeps
			// whatever flags are already set.
			if (AnyTouch.phase == TouchPhase.Began || AnyTouch.phase == TouchPhase.Moved)
			{
				if (myUpArrow.HitTest(AnyTouch.position, Camera.main))
				{
					// Selecting one direction clears the other three, so at most one direction
					// flag is true after each touch.
					IsUpArrow = true;
					IsDownArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					// Color.Lerp clamps t to 0..1 and Time.time counts seconds since start, so at
					// 0.5 s the tint is halfway to red and from 1 s on it is fully red.
					myUpArrow.color = Color.Lerp(myUpArrow.color, Color.red, Time.time);
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
				}
				if (myDownArrow.HitTest(AnyTouch.position, Camera.main))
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
				if (myLeftArrow.HitTest(AnyTouch.position, Camera.main))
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
				if (myRightArrow.HitTest(AnyTouch.position, Camera.main))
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
				if (myBouncer.HitTest(AnyTouch.position, Camera.main))
				{
					// Unlike the arrows, setting IsBouncer leaves IsRunner unchanged and only
					// resets the runner's tint, so both flags can be true at once.
					IsBouncer = true;
					myBouncer.color = Color.Lerp(myRunner.color, Color.red, Time.time);
					myRunner.color = normalArrowColor;
				}
				if (myRunner.HitTest(AnyTouch.position, Camera.main))
				{
					IsRunner = true;
					myRunner.color = Color.Lerp(myRunner.color, Color.red, Time.time);
					myBouncer.color = normalArrowColor;
				}
				// Runs when the touch hits none of the six buttons; since touches are handled in
				// order, an off-button touch processed after an on-button one in the same frame
				// undoes that selection.
				if (!(myUpArrow.HitTest(AnyTouch.position, Camera.main)) && !(myDownArrow.HitTest(AnyTouch.position, Camera.main)) && !(myLeftArrow.HitTest(AnyTouch.position, Camera.main)) && !(myRightArrow.HitTest(AnyTouch.position, Camera.main)) && !(myRunner.HitTest(AnyTouch.position, Camera.main)) && !(myBouncer.HitTest(AnyTouch.position, Camera.main)))
				{
					myUpArrow.color = normalArrowColor;
					myDownArrow.color = normalArrowColor;
					myLeftArrow.color = normalArrowColor;
					myRightArrow.color = normalArrowColor;
					myBouncer.color = normalArrowColor;
					myRunner.color = normalArrowColor;
					IsUpArrow = false;
					IsDownArrow = false;
					IsLeftArrow = false;
					IsRightArrow = false;
					IsRunner = false;
					IsBouncer = false;
				}
			}
			else
			{
				// A touch that ends outside every button changes nothing.
				if (AnyTouch.phase == TouchPhase.Ended)
				{
					// Lifting over any direction arrow clears all four direction flags and every
					// tint, but leaves IsBouncer and IsRunner as they are.
					if (myUpArrow.HitTest(AnyTouch.position, Camera.main))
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
					if (myDownArrow.HitTest(AnyTouch.position, Camera.main))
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
					if (myLeftArrow.HitTest(AnyTouch.position, Camera.main))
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
					if (myRightArrow.HitTest(AnyTouch.position, Camera.main))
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
					// Lifting off the bouncer or runner clears only that button's flag.
					if (myBouncer.HitTest(AnyTouch.position, Camera.main))
					{
						IsBouncer = false;
						myBouncer.color = normalArrowColor;
						myRunner.color = normalArrowColor;
					}
					if (myRunner.HitTest(AnyTouch.position, Camera.main))
					{
						IsRunner = false;
						myRunner.color = normalArrowColor;
						myBouncer.color = normalArrowColor;
					}
				}
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
