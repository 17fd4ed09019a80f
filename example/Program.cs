// The start: builds the menu scene, runs frames of 1/30 s and reads the player's input a line at a
// time; after each command it prints what the player sees and hears.
using System;
using System.Linq;
using UnityEngine;

// One frame is 1/30 s, so wait 1 runs about 30 frames, and every other accepted command runs
// exactly one.
const float frame = 1 / 30f;
const string usage = "usage: tap NAME | down NAME | up NAME | back | wait SECONDS | offline | online | rate";

MenuScene.Build();
Host.Frame(frame);
Console.WriteLine(State());
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "";
	// Find returns only objects active in the hierarchy, so a hidden button counts as not shown; a
	// target is looked up only when the line has exactly two words.
	GameObject target = words.Length == 2 ? GameObject.Find(words[1]) : null;
	float seconds = 0;
	// A missing name gets its own message, while a command with no name or too many words gets the
	// usage.
	if ((command == "tap" || command == "down" || command == "up") && target == null) {
		Console.WriteLine(words.Length == 2 ? "nothing named " + words[1] + " is shown" : usage);
		continue;
	}
	if (command == "tap") Host.Tap(target);
	else if (command == "down") target.SendMessage("OnMouseDown");
	else if (command == "up") target.SendMessage("OnMouseUp");
	else if (command == "back") Host.Press(KeyCode.Escape);
	else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds)) { }
	else if (command == "offline" || command == "online") MoPubUniversal.Online = command == "online";
	else if (command == "rate") RatingAndroid.Rated();
	else {
		Console.WriteLine(usage);
		continue;
	}
	// The t == 0 test makes even wait 0 run one frame, so Escape pressed by back reaches
	// Input.GetKeyDown in that frame's Update.
	for (float t = 0; t < seconds || t == 0; t += frame) Host.Frame(frame);
	Console.WriteLine(State());
}

// Builds the status line from stored Gold, timeScale, which of five named objects are active
// (Thanks with its gold text in quotes), the playing sources with their volumes, and whether Gas
// is held.
static string State(){
	AudioControl audio = AudioControl.instance;
	string shown = string.Join(", ", new[] { "Video", "Thanks", "NoVideo", "V4VC", "Lock" }
		.Where(n => GameObject.Find(n) != null)
		.Select(n => n == "Thanks" ? n + " \"" + GameObject.Find(n).GetComponent<ResultPopup>().goldAmount.text + "\"" : n));
	string playing = string.Join(", ", new[] { ("button", audio.buttonSound), ("magic", audio.magicSound), ("music", audio.music) }
		.Where(s => s.Item2.isPlaying)
		.Select(s => s.Item1 + " " + s.Item2.volume.ToString("0.00")));
	return "gold " + PlayerPrefs.GetInt("Gold", 0) + " | time x" + Time.timeScale + " | shown: " + (shown == "" ? "nothing" : shown)
		+ " | playing: " + (playing == "" ? "nothing" : playing) + " | Gas " + (GameObject.Find("Gas").GetComponent<BoolButton>().isPressed ? "pressed" : "up");
}
