/*
 * Moves the object along its local up axis at one unit per second, reversing direction each time
 * more than three seconds accumulate.
 */
using System;
using UnityEngine;

[Serializable]
public class BlockControl : MonoBehaviour
{
	public float timeSinceGround;

	public int isGoUp;

	public BlockControl()
	{
		isGoUp = 1;
	}

	public virtual void Start()
	{
		timeSinceGround = 0;
	}

	public virtual void Update()
	{
		timeSinceGround += Time.deltaTime;
		if (timeSinceGround > 3)
		{
			isGoUp = -1 * isGoUp;
			timeSinceGround = 0;
		}
		transform.Translate(Vector3.up * Time.deltaTime * isGoUp);
	}

	public virtual void Main()
	{
	}
}
