// Plays the engine's part for the game's scripts: it loads a scene's objects, sends the scripts their
// messages and runs frames, one command line at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds the scene's scripts between calls. Load must come before Run, because Run snapshots and
/// messages only the scripts that Load added, and Load adds exactly one.
/// </summary>
public class Host
{
	/// <summary>
	/// Seconds per frame. Wait turns seconds into frames with it, so "wait 1" runs 50 frames and
	/// "wait 0.02" runs one.
	/// </summary>
	const float step = 0.02f;

	// The house scene's script; null in the try-again scene.
	public sensorScript sensor;

	readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	// Loads the try-again scene for "tryagain", else the house with the menu's variation, if one is given.
	public void Load(string argument)
	{
		GameObject.scene.Clear();
		scripts.Clear();
		sensor = null;
		Time.time = 0;
		Application.quitCalled = false;
		Application.levelAsked = null;
		RenderSettings.fogColor = default(Color);
		RenderSettings.skybox = null;
		Screen.showCursor = true;
		menuScript.variation = 0;
		if (argument == "tryagain")
			scripts.Add(new GameObject("tryagain").GetComponent<tryagain>());
		else
		{
			if (argument != null)
				menuScript.variation = int.Parse(argument);
			sensor = new GameObject("player").GetComponent<sensorScript>();
			// Every public Transform field, static ones too, gets the transform of the object of
			// that name, made if absent, so none is null when Start runs.
			foreach (FieldInfo field in typeof(sensorScript).GetFields())
			{
				if (field.FieldType == typeof(Transform))
				{
					string name = field.Name == "throughWindow" ? "throughwindow" : field.Name;
					field.SetValue(sensor, (GameObject.Find(name) ?? new GameObject(name)).transform);
				}
			}
			// dayBox is not a Transform, so the loop skips it; the day test compares the skybox
			// with this same object.
			sensor.dayBox = new Material { name = "dayBox" };
			// What the scene starts with: the sensor lights, the black camera and the highlight off, the
			// partner's first sound playing.
			sensor.bedLight.light.enabled = false;
			sensor.chairLight.light.enabled = false;
			sensor.blackcamera.camera.enabled = false;
			sensor.loverHighlightR.renderer.enabled = false;
			sensor.loverSound01.audio.Play();
			scripts.Add(sensor);
		}
		Send("Main");
		Send("Start");
	}

	// Runs one command line: its input, then its frames, and tells what changed.
	public string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		int frames = 1;
		Collider trigger = null;
		// The snapshot is taken before the command, so the report lists only what this line and
		// its frames changed.
		Dictionary<string, object> before = Fields();
		try
		{
			switch (words[0])
			{
				case "show":
					return Show(words.Length > 1 ? words[1] : null);
				case "wait":
					// Seconds round to whole frames: "wait 4.1" is 205 frames, and a negative wait
					// runs none.
					frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / step);
					break;
				case "press":
					Input.mouseDown = true;
					break;
				case "release":
					Input.mouseUp = true;
					break;
				case "key":
					Input.heldKey = words[1];
					break;
				case "enter":
				case "exit":
					// GetComponent makes the collider if the object had none; an unknown name
					// leaves Find null and throws into the catch below.
					trigger = GameObject.Find(words[1]).transform.collider;
					break;
				case "move":
					sensor.player.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "set":
					FieldInfo field = typeof(sensorScript).GetField(words[1]);
					// The text is converted to the field's type: "set meterLife 0.29" gives a
					// float, "set returnToHome true" a bool.
					field.SetValue(sensor, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
					break;
				default:
					return "unknown command: " + line;
			}
		}
		catch (Exception)
		{
			// A missing word, a bad number, an unknown name, or move and set in the try-again
			// scene where sensor is null all land here, before any frame runs.
			return "not understood: " + line;
		}
		// The trigger message goes before the frames, so the first Update already sees its effect.
		if (trigger != null)
			Send(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", trigger);
		// Cleared so that only a level asked for during this line's frames is reported.
		Application.levelAsked = null;
		for (int frame = 0; frame < frames && !Application.quitCalled; frame++)
		{
			Time.deltaTime = step;
			Time.time += step;
			Send("Update");
			// Input lasts one frame: a press, release or key is seen by the first Update only.
			Input.heldKey = null;
			Input.mouseDown = false;
			Input.mouseUp = false;
		}
		StringBuilder output = new StringBuilder();
		foreach (KeyValuePair<string, object> after in Fields())
		{
			// Compares boxed values; each change is printed as name: old -> new, e.g.
			// "playerAction: 0 -> 2".
			if (!after.Value.Equals(before[after.Key]))
				output.AppendLine(after.Key + ": " + Text(before[after.Key]) + " -> " + Text(after.Value));
		}
		if (Application.levelAsked != null)
			output.AppendLine("level asked for: " + Application.levelAsked);
		if (Application.quitCalled)
			output.AppendLine("the game quit");
		return output.ToString().TrimEnd();
	}

	void Send(string message, params object[] arguments)
	{
		foreach (MonoBehaviour script in scripts)
			script.GetType().GetMethod(message)?.Invoke(script, arguments);
	}

	// The bool, int and float fields of the scripts, statics too, and the menu's variation.
	Dictionary<string, object> Fields()
	{
		Dictionary<string, object> values = new Dictionary<string, object>();
		foreach (MonoBehaviour script in scripts)
		{
			// DeclaredOnly leaves out inherited fields such as Behaviour.enabled; static fields
			// are included.
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
			{
				if (field.FieldType == typeof(bool) || field.FieldType == typeof(int) || field.FieldType == typeof(float))
					values[field.Name] = field.GetValue(script);
			}
		}
		// menuScript is not among the scripts, so its static is added by hand.
		values["menuScript.variation"] = menuScript.variation;
		return values;
	}

	string Show(string name)
	{
		if (name == null)
			return "cursor shown: " + Screen.showCursor + ", fog colour: " + RenderSettings.fogColor + ", skybox: "
				+ RenderSettings.skybox?.name + ", level asked for: " + Application.levelAsked;
		GameObject shown = GameObject.Find(name);
		if (shown == null)
			return name + " is not in the scene";
		Transform place = shown.transform;
		StringBuilder text = new StringBuilder(name + ": position " + place.position + ", angles " + place.eulerAngles
			+ ", scale " + place.localScale + ", parent " + place.parent?.name);
		foreach (Component component in shown.components)
		{
			if (component is Camera camera)
				text.Append(", camera " + OnOff(camera.enabled) + " depth " + Text(camera.depth));
			else if (component is Light light)
				text.Append(", light " + OnOff(light.enabled) + " colour " + light.color);
			else if (component is Renderer renderer)
				text.Append(", renderer " + OnOff(renderer.enabled));
			else if (component is AudioSource sound)
				text.Append(", sound " + (sound.isPlaying ? "playing" : "stopped"));
			else if (component is Animation animation)
				text.Append(", animation " + animation.clip);
			else if (component is Collider collider)
				text.Append(", trigger " + collider.isTrigger);
		}
		return text.ToString();
	}

	static float Number(string word)
	{
		// Invariant culture makes "0.5" parse as the same number whatever the machine's settings.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static string Text(object value)
	{
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static string OnOff(bool on)
	{
		return on ? "on" : "off";
	}
}
