/*
 * Draws a full-screen help picture with two buttons over a box, sized for lower or higher screen
 * DPI. Either button shows a loading text and starts a timer, and the second also stores a
 * preference not to show the picture again. Once more than timerMax seconds have built up across
 * OnGUI calls, level_one loads.
 */
using UnityEngine;

[System.Serializable]
public class showExplainedNew : MonoBehaviour
{

	public int screenWidth;
	public int screenHeight;
	public float  screenDpi;

	public int reloadBtnX;
	public int reloadBtnY;
	public int boxX;
	public int boxY;
	public int boxWidth;
	public int boxHeight;
	public int buttonWidth;
	public int buttonHeight;
	public int buttonDeltaY;



	public GUITexture showPicture;
	public GUIText loadingSignText;
	public bool isStartTimer = false;
	public bool isTimerExpired = false;
	public float timerMax = 0.1f;
	public float runningTime = 0.0f;


	public virtual void  Start ()
	{

		loadingSignText.text = string.Empty;

		screenWidth = Screen.width;
		screenHeight = Screen.height;

		screenDpi = Screen.dpi;
	}

	public virtual void Update ()
	{

	}


	public virtual void  OnGUI ()
	{

	
		GUIStyle buttonStyle = new GUIStyle("button");

		// Screen.dpi below 300 picks the smaller layout, and Screen.dpi is 0 when it is unknown,
		// which also lands here.
		if ( screenDpi < 300 ) { // mobiles	
			buttonStyle.fontSize = 20;

			reloadBtnX = Mathf.RoundToInt ( screenWidth * 0.32f);
			reloadBtnY = Mathf.RoundToInt ( screenHeight * 0.49f);
			buttonWidth = 300;
			buttonHeight = 50;
			buttonDeltaY = 70;

			boxX = Mathf.RoundToInt ( screenWidth * 0.30f);
			boxY = Mathf.RoundToInt ( screenHeight * 0.47f);
			boxWidth = 350;
			boxHeight = 150;

		}
		else {
			buttonStyle.fontSize = 40;

			reloadBtnX = Mathf.RoundToInt ( screenWidth * 0.30f);
			reloadBtnY = Mathf.RoundToInt ( screenHeight * 0.41f);
			buttonWidth = 600;
			buttonHeight = 100;
			buttonDeltaY = 140;


			boxX = Mathf.RoundToInt ( screenWidth * 0.28f);
			boxY = Mathf.RoundToInt ( screenHeight * 0.39f);
			boxWidth = 670;
			boxHeight = 290;
		}

		Rect inset = showPicture.pixelInset;
		inset.width = screenWidth;
		inset.height = screenHeight;
		// Negative half-size offsets centre the picture on its anchor; at 1920x1080 the inset
		// spans x from -960 to 960.
		inset.x = - (screenWidth / 2);
		inset.y = - (screenHeight / 2);
		showPicture.pixelInset = inset;



		GUI.Box ( new Rect( boxX , boxY , boxWidth, boxHeight ), string.Empty);

		// RepeatButton returns true on each GUI event while held, so these lines can run many
		// times, which repeats the same settings.
		if ( GUI.RepeatButton (new Rect ( reloadBtnX , reloadBtnY , buttonWidth, buttonHeight ), "OK GOT IT!", buttonStyle)) {
			loadingSignText.text = "LOADING..";
			isStartTimer = true;
		}

		if ( GUI.RepeatButton (new Rect ( reloadBtnX , reloadBtnY + buttonDeltaY , buttonWidth, buttonHeight ), "DON'T SHOW AGAIN!", buttonStyle)) {
			loadingSignText.text = "LOADING..";
			PlayerPrefs.SetString ( "show_help_image" , "false" );
			isStartTimer = true;
		}


		if ( isStartTimer ) {
			// OnGUI can run several times per frame, so deltaTime is added on each call, not once
			// per frame.
			runningTime += Time.deltaTime;
			if ( runningTime > timerMax ) {
				Application.LoadLevel ( "level_one" );
			}
		}


	}
}
