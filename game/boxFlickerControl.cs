/*
 * Blinks this object and the boxTransform object together: each time more than flickerTime seconds
 * pass, both colliders and renderers switch off or back on.
 */
using UnityEngine;

[System.Serializable]
public class boxFlickerControl : MonoBehaviour
{
	public int flickerTime = 2;
	float runningTime;
	bool flickOn;
	public Transform boxTransform;

	public virtual void Start ()
	{

	}


	public virtual void Update ()
	{
		runningTime += Time.deltaTime;
		if ( runningTime > flickerTime ) {
			// flickOn starts false, so the first switch hides both objects.
			if ( flickOn ) {
				gameObject.collider.enabled = true;
				gameObject.renderer.enabled = true;
				boxTransform.gameObject.collider.enabled = true;
				boxTransform.gameObject.renderer.enabled = true;
			} else {
				gameObject.collider.enabled = false;
				gameObject.renderer.enabled = false;
				boxTransform.gameObject.collider.enabled = false;
				boxTransform.gameObject.renderer.enabled = false;
			}
			flickOn = ! flickOn;
			runningTime = 0;
		}
	}

}
