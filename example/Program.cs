// The start: does the Unity host's part for the game scripts. It registers a builder for each
// level, loads level 0 and plays it from commands read one a line, until the input ends or the
// game quits.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Run(Console.In, Console.Out);
	}

	public static void Run(TextReader input, TextWriter output)
	{
		Levels.Register();
		AudioConfig.Load();
		Engine.Quit = false;
		Engine.Load(0);
		string line;
		while (!Engine.Quit && (line = input.ReadLine()) != null) Execute(line, output);
	}

	public static void Execute(string line, TextWriter output)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "show" && words.Length == 1)
		{
			Show(output);
		}
		else if (command == "axis" && words.Length == 3 && TryNumber(words[2], out float value))
		{
			Input.SetAxis(words[1], value);
		}
		else if (words.Length == 2 && (command == "button" || command == "key" && Enum.IsDefined(typeof(KeyCode), words[1])))
		{
			Input.Press(words[1]);
			Engine.Frame();
			Engine.Frame();
		}
		else if (command == "run" && words.Length == 2 && TryNumber(words[1], out float seconds))
		{
			Engine.Run(seconds);
		}
		else if (command == "load" && words.Length == 2 && int.TryParse(words[1], out int level))
		{
			Application.LoadLevel(level);
			Engine.Frame();
		}
		else
		{
			output.WriteLine("Not a command: " + line);
		}
	}

	static bool TryNumber(string text, out float value)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// The screen as text: the level, each active object under its parent with its world position
	/// (and scale, when not 1) and the public values of its components, then the sounds played.
	/// </summary>
	static void Show(TextWriter output)
	{
		output.WriteLine("Level " + Application.loadedLevel);
		foreach (GameObject root in Engine.Roots) Show(output, root.transform, "");
		output.WriteLine("Sounds: " + string.Join(", ", Engine.Sounds.Select(s => s.clip + " " + s.volume.ToString(CultureInfo.InvariantCulture))));
		Engine.Sounds.Clear();
	}

	static void Show(TextWriter output, Transform transform, string indent)
	{
		if (!transform.gameObject.activeSelf) return;
		string scale = transform.localScale == new Vector3(1, 1, 1) ? "" : " scale " + transform.localScale;
		output.WriteLine(indent + transform.gameObject.name + " " + transform.position + scale);
		foreach (Component component in transform.gameObject.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			var values = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Where(f => f.Name != "enabled" && (f.FieldType.IsValueType || f.FieldType == typeof(string)))
				.Select(f => " " + f.Name + "=" + Format(f.GetValue(component)));
			string off = component is Behaviour behaviour && !behaviour.enabled ? " (off)" : "";
			output.WriteLine(indent + "  - " + component.GetType().Name + off + string.Concat(values));
		}
		foreach (Transform child in transform) Show(output, child, indent + "  ");
	}

	static string Format(object value)
	{
		return value is float number ? number.ToString("0.###", CultureInfo.InvariantCulture) : value + "";
	}
}
