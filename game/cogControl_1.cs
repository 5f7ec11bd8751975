using UnityEngine;

/// <summary>
/// Same speed as cogControl but about the negative x axis, so the two turn in opposite directions.
/// </summary>
[System.Serializable]
public class cogControl_1 : MonoBehaviour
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
