using UnityEngine;

/// <summary>
/// Spins about the z axis at twice the speed of the other rotators.
/// </summary>
[System.Serializable]
public class windowRotateControl : MonoBehaviour
{

	public virtual void Start ()
	{

	}


	public virtual void Update ()
	{
		// rotate 200 angles around z axis per second
		transform.Rotate(  Vector3.forward * Time.deltaTime*200); 		
	}
}
