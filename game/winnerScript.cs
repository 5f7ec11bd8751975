/*
 * Sets the banner height and font size for lower or higher screen DPI. After showBanner(1), the
 * banner blinks every maxTime seconds. showBanner(2) stops the blinking and shows a fixed text.
 */
using UnityEngine;

[System.Serializable]
public class winnerScript : MonoBehaviour
{

	float maxTime = 0.5f;
	float runningTime;
	bool isActive = false;
	public GUIText myText;
	bool isShowBanner = false;
	int delayCounter = 0;

	float screenDpi;

	public virtual void Start ()
	{
		delayCounter = 0;
		screenDpi = Screen.dpi;

		if ( screenDpi < 300 ) {	//for phone
			var pos = transform.position;
			pos.y = 0.68f;
			transform.position = pos;
			myText.fontSize = 100;
		} else {
			var pos = transform.position;
			pos.y = 0.75f; //for tablet
			transform.position = pos;
			myText.fontSize = 150;
		}
	}


	public virtual void Update ()
	{
		if ( isShowBanner ) {
			delayCounter++;
			// The first Update after showBanner(1) only counts, so timing starts on the second.
			if ( delayCounter >= 2 ) {
				//count time elapsed here
				runningTime += Time.deltaTime;
				if ( runningTime > maxTime ) {
					runningTime = 0;
					isActive = ! isActive;
					// isActive starts false, so the first toggle, after more than 0.5 seconds,
					// shows the text.
					if ( isActive ) myText.enabled = true; else myText.enabled = false; 
				}
			}
		}
	}



	public virtual void showBanner ( float banner ) {
		if ( banner == 1f ) isShowBanner = true;
		if ( banner == 2f ) {
			isShowBanner = false;
			myText.enabled = true;
			myText.text = "OPS..";
		}
	}


}
