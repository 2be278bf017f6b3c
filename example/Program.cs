// Does Unity's part: builds one scene holding every script, then plays frames from input lines.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Builds the scene with each script on its own named object, then reads commands from standard
// input until the input ends or Application.Quit sets quitting. The invariant culture set first
// makes float.Parse and the printed numbers use a dot whatever LANG is. Commands map to frames:
// wait plays frames of deltaTime each; down, drag, up and key play one frame each; pause, resume,
// screen and show act between frames without playing one.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

new GameObject("LorbeviaLogo").AddComponent<GUITexture>();
new GameObject("Splash").AddComponent<startPage>();
var instructions = new GameObject("Instructions").AddComponent<instractionsScene>();
instructions.skin = new GUISkin();
instructions.style = new GUIStyle();
// Each public Texture field gets a Texture named after the field, so DrawTexture lines print that
// field name, such as textElTex.
foreach (var field in typeof(instractionsScene).GetFields().Where(f => f.FieldType == typeof(Texture)))
	field.SetValue(instructions, new Texture { name = field.Name });
new GameObject("Escape").AddComponent<AndroidEscape>();
new GameObject("Wheel").AddComponent<rotateWeel>();
var clouds = new GameObject("Clouds");
clouds.AddComponent<ParticleEmitter>();
clouds.AddComponent<cloudOnOff>();
var control = new GameObject("PathControl").AddComponent<ExternalControlExampleJS>();
foreach (var field in new[] { "patha", "pathb" })
{
	// field[4] is the path letter, so patha gives an object named PathA.
	var path = new GameObject("Path" + char.ToUpper(field[4]));
	path.AddComponent<PathAnimator>();
	// Private serialized fields are set as Unity's serializer sets them.
	typeof(ExternalControlExampleJS).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, path);
}

string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	// Reset on every command, so any line but down or drag lets the button go, wait included.
	Input.held = words[0] is "down" or "drag";
	Input.key = words[0] == "key" ? Enum.Parse<KeyCode>(words[1]) : KeyCode.None;
	switch (words[0])
	{
		case "wait":
			// At 0.02 s a frame, wait 1 plays 50 frames and wait 0.3 plays 15; the loop stops
			// early once the game quits.
			for (int frames = (int)MathF.Round(float.Parse(words[1]) / Time.deltaTime); frames > 0 && !Application.quitting; frames--)
				PlayerLoop.Frame();
			break;
		case "down":
		case "drag":
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			PlayerLoop.Frame();
			break;
		case "up":
		case "key":
			PlayerLoop.Frame();
			break;
		case "pause":
		case "resume":
			// pause passes true and resume passes false.
			PlayerLoop.Send(PlayerLoop.components, "OnApplicationPause", words[0] == "pause");
			break;
		case "screen":
			Screen.width = int.Parse(words[1]);
			Screen.height = int.Parse(words[2]);
			break;
		case "show":
			GUI.screen.ForEach(Console.WriteLine);
			// Each object prints as its name followed by a name and value pair for every public
			// field of its transform and components, with null printed as the word null.
			foreach (var o in GameObject.all)
				Console.WriteLine(o.name + string.Concat(new object[] { o.transform }.Concat(o.components)
					.SelectMany(c => c.GetType().GetFields().Select(f => $" {f.Name} {f.GetValue(c) ?? "null"}"))));
			break;
	}
}
