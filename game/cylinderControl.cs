using UnityEngine;

/// <summary>
/// Spins its object about the y axis at a frame-rate independent speed.
/// </summary>
[System.Serializable]
public class cylinderControl : MonoBehaviour
{

	public virtual void Start ()
	{

	}


	public virtual void Update ()
	{
		// rotate 100 angles around y axis per second
		transform.Rotate(  Vector3.up * Time.deltaTime*100); 
	}
}
