/*
 * Makes the object hop by adding an upward force of 500 to its rigidbody once accumulated time
 * exceeds a threshold.
 */
using System;
using UnityEngine;

[Serializable]
public class blockRandomControl : MonoBehaviour
{
	public float timeSinceGround;

	public blockRandomControl()
	{
	}

	public virtual void Start()
	{
		timeSinceGround = 0;
	}

	public virtual void Update()
	{
		timeSinceGround += Time.deltaTime;
		// A new threshold between 1 and 3 seconds is drawn every frame, so a hop fires on the
		// first frame whose draw falls below the elapsed time.
		var jumpInterval = UnityEngine.Random.Range(1F, 3F);
		if (timeSinceGround > jumpInterval)
		{
			timeSinceGround = 0;
			gameObject.rigidbody.AddForce(Vector3.up * 500);
		}
	}

	public virtual void Main()
	{
	}
}
