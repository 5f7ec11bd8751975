using UnityEngine;

/// <summary>
/// Moves its object along local x at one unit per second.
/// </summary>
[System.Serializable]
public class testControl : MonoBehaviour
{

	public virtual void Start ()
	{

	}


	public virtual void Update ()
	{
		// move 1 unit to the right per second
		transform.Translate( Vector3.right * Time.deltaTime );
		
	}
}
