using System;
using UnityEngine;

/// <summary>
/// Shows elapsed run time as minutes:seconds. The counters are static so other scripts can read or
/// stop them.
/// </summary>
[Serializable]
public class timeControl : MonoBehaviour
{
	[NonSerialized]
	public static bool IS_RUNNING = true;
	public float timeSince ;
	[NonSerialized]
	public static int secPassed ;
	[NonSerialized]
	public static int minPassed ;
	public GUIStyle labelStyle ;
	public float buttonPressTime ;
	public float screenDpi ;
	// Called when object is active
	public virtual void Awake()
	{
		IS_RUNNING = true;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
        
        secPassed = 0;
        minPassed = 0;
        IS_RUNNING = true;
		buttonPressTime = Time.time ;
		screenDpi = Screen.dpi ;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}
	
	public virtual void OnGUI ()
	{
		if (IS_RUNNING)
		{
			timeSince = Time.time - buttonPressTime ;
			// Seconds are total rounded seconds minus counted minutes. For example, 125.4 s with 2
			// minutes gives 5.
			secPassed = Mathf.RoundToInt(timeSince) - minPassed * 60;
			// For each minute that has passed, take 60 from the seconds and increment minutes.
			while (secPassed >= 60)
			{
				minPassed++;
				secPassed -= 60;
			}//END while (secPassed >= 60)
		}//END if(IS_RUNNING)
		// A new style is built on every OnGUI call, and OnGUI can run several times per frame.
		labelStyle = new GUIStyle("label");
		if (screenDpi >= 300)
		{
			labelStyle.fontSize = 50;
		}
		else
		{
			labelStyle.fontSize = 25;
		}//END if => screenDpi >= 300
		
		labelStyle.normal.textColor = Color.white ;
		// Pads single-digit seconds, so 3 minutes 7 seconds shows as "3:07".
		if (secPassed < 10)
		{
			GUI.Label(new Rect(10, 10, 600, 100), "Run time: " + minPassed + ":0" + secPassed, labelStyle);
		}
		else
		{
			GUI.Label(new Rect(10, 10, 600, 100), "Run time: " + minPassed + ":" + secPassed, labelStyle);
		}
	}//END OnGUI
	
	public virtual void Main ()
	{
	}
}
