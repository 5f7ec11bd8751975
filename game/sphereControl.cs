/*
 * Logs the tag of each object that a character controller on this object hits, and of each
 * collider in a trigger contact.
 */
using UnityEngine;

[System.Serializable]
public class sphereControl : MonoBehaviour
{

	public virtual void Start ()
	{

	}
	public virtual void Update ()
	{

	}


	public virtual void OnControllerColliderHit (ControllerColliderHit hit)
	{
		print ( "sphere colided with: " + hit.gameObject.tag );

	}


	public virtual void OnTriggerEnter (Collider hit )
	{

		print ( "sp collision with: " +  hit.gameObject.tag );
	}




	
}
