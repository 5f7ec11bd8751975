using UnityEngine;

/// <summary>
/// Spins its object about the x axis at a rate tied to frame time, not frame count.
/// </summary>
[System.Serializable]
public class cogControl : MonoBehaviour
{

	public virtual void Start ()
	{

	}


	public virtual void Update ()
	{
		// rotate 100 angles around x axis per second
		transform.Rotate(  Vector3.right * Time.deltaTime*100); 
	}
}
