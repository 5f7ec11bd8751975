// The start: the engine's part for one play of the help screen and level_one. The objects come from
// Scene; the input is set here as a player would give it; everything shown is the scripts' work.
using System;
using System.Linq;
using UnityEngine;

Screen.width = 1280;
Screen.height = 720;
PlayerPrefs.SetString("stopMusic", "false"); // as the menu would, so that the sounds play
Host.levelLoader = Scene.Load;
Host.LoadLevel("level_help");
Host.Step();
Input.touches = new[] { Scene.Touch("OK GOT IT!") };
Host.Step();
Show("Help screen, OK GOT IT! touched");
Input.touches = new Touch[0];
while (Application.loadedLevelName != "level_one") Host.Step();
Console.WriteLine("Loaded " + Application.loadedLevelName);

for (int frame = 0; frame < 80; frame++) Host.Step(); // the player drops onto the first box
var player = GameObject.Find("worker(Clone)");
Console.WriteLine("Player landed at " + player.transform.position);
var upArrow = GameObject.Find("myUpArrow").GetComponent<GUITexture>();
Input.touches = new[] { Scene.Touch(upArrow, TouchPhase.Began) };
Host.Step();
Input.touches = new[] { Scene.Touch(upArrow, TouchPhase.Stationary) };
string points = "";
int sounds = 0;
for (int frame = 0; frame < 3000 && !GUI.drawn.Any(d => d.text == "RELOAD"); frame++)
{
	Host.Step();
	var played = player.GetComponent<AudioSource>().played;
	for (; sounds < played.Count; sounds++) Console.WriteLine("  sound: " + played[sounds].name);
	string shown = GUI.drawn.First(d => d.text.StartsWith("Points")).text;
	if (shown != points) Console.WriteLine((points = shown) + ", " + GUI.drawn.First(d => d.text.StartsWith("Run time")).text);
}
Input.touches = new Touch[0];
for (int frame = 0; frame < 30; frame++) Host.Step(); // the banner starts blinking
Show("At the boat");
Console.WriteLine("Saved record: " + PlayerPrefs.GetInt("my_points_level_one") + ", stars: " + PlayerPrefs.GetInt("level_one_stars") + ", level_two_locked: " + PlayerPrefs.GetString("level_two_locked"));

Input.touches = new[] { Scene.Touch("RELOAD") };
Host.Step();
Input.touches = new Touch[0];
for (int frame = 0; frame < 3; frame++) Host.Step();
Show("RELOAD touched: " + Application.loadedLevelName + " loaded, lives " + HealthControl.LIVES);

static void Show(string moment)
{
	Console.WriteLine("-- " + moment + " --");
	foreach (var text in GUI.drawn.Select(d => d.text).Where(t => t != "")) Console.WriteLine("  GUI: " + text);
	foreach (var name in new[] { "loadingSign", "winnerBanner", "debugPrint" })
	{
		var text = GameObject.Find(name)?.GetComponent<GUIText>();
		if (text && text.enabled) Console.WriteLine("  " + name + ": " + text.text);
	}
}
