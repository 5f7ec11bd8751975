/*
 * Only logs a message when started; its update, trigger and collision handlers are empty.
 */
using UnityEngine;

[System.Serializable]
public class groundControl1 : MonoBehaviour
{

	public virtual void Start ()
	{
		print("groud1 contor started");
	}


	public virtual void Update ()
	{

	}



	public virtual void OnTriggerEnter (Collider hit )
	{
	}

		

	public virtual void OnCollisionEnter ( Collision collision )
	{
	}

}
