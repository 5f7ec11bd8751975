using UnityEngine;
using System.Collections;

// keeps the game object alive for destroyTime seconds
[System.Serializable]
public class lifetimeControl : MonoBehaviour

{

	public int destroyTime = 5;
	/// <summary>
	/// Start runs as a coroutine here, so the wait happens without blocking other scripts.
	/// </summary>
	public virtual IEnumerator  Start ()
	{
		yield return new WaitForSeconds ( destroyTime);
		Destroy ( gameObject );
	}

	public virtual void Update ()
	{

	}
}
