using UnityEngine;

/// <summary>
/// Spins about the negative x axis, the same motion as cogControl_1.
/// </summary>
[System.Serializable]
public class rotateCubeControl : MonoBehaviour
{

	public virtual void Start ()
	{

	}


	public virtual void Update ()
	{
		// rotate 100 angles around x axis per second
		transform.Rotate(  Vector3.left * Time.deltaTime*100); 
	}
}
