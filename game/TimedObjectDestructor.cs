/*
 * Destroys its game object timeOut seconds after waking, optionally detaching children first so
 * they survive.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut ;
	public bool detachChildren ;
	public TimedObjectDestructor()
	{
		timeOut = 1f ;
	}
	
	// Called when it is awake
	public virtual void Awake()
	{
		// Invoke finds DestroyNow by name, so renaming that method breaks the timer.
		Invoke("DestroyNow", timeOut );
	}
	
	public virtual void DestroyNow ()
	{
		if (detachChildren)
		{
			transform.DetachChildren();
		}//END if(detachChildren)
		DestroyObject(gameObject);
	}
	
	public virtual void Main ()
	{
	}
}
