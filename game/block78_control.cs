/*
 * Jitters the object by rotating it each time more than 0.1 seconds accumulate. The amount is a
 * random speed between -100 and 100, scaled by that frame's deltaTime, applied about the
 * left/right axis and then the up/down axis.
 */
using System;
using UnityEngine;

[Serializable]
public class block78_control : MonoBehaviour
{
	public float timeSinceGround;

	public bool rotateLeft;

	public bool rotateUp;

	public block78_control()
	{
		rotateLeft = true;
		rotateUp = true;
	}

	public virtual void Start()
	{
		timeSinceGround = 0;
	}

	public virtual void Update()
	{
		timeSinceGround += Time.deltaTime;
		if (timeSinceGround > 0.1F)
		{
			timeSinceGround = 0;
			// A negative speed flips the turn, so alternating the axis sign does not ensure that
			// the direction alternates.
			var speed = UnityEngine.Random.Range(-100F, 100F);
			if (rotateLeft)
			{
				transform.Rotate(Vector3.left * Time.deltaTime * speed);
				rotateLeft = false;
			}
			else
			{
				transform.Rotate(Vector3.right * Time.deltaTime * speed);
				rotateLeft = true;
			}
			if (rotateUp)
			{
				transform.Rotate(Vector3.up * Time.deltaTime * speed);
				rotateUp = false;
			}
			else
			{
				transform.Rotate(Vector3.down * Time.deltaTime * speed);
				rotateUp = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
