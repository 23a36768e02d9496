// Stand-in for the Unity engine's time, input, application, settings, audio and camera classes
// (UnityEngine), written from what the game scripts and the start call; not Unity's code. There
// is no input device, sound device or renderer: the start feeds the input, plays are recorded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1 / 60f; } }

		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		LeftArrow,
		RightArrow,
		F12,
	}

	/// <summary>
	/// An axis holds the value the start set; a pressed button or key is down for one frame and
	/// released on the next.
	/// </summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		public static void Press(string buttonName) { pressed.Add(buttonName); }

		internal static void NextFrame()
		{
			up = down;
			down = pressed;
			pressed = new HashSet<string>();
		}

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }

		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }

		public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }

		public static bool GetKey(KeyCode key) { return down.Contains(key.ToString()); }

		public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "arena-shooter");

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// A folder of this machine's user, made when missing.
		/// </summary>
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(dataPath).FullName; }
			set { dataPath = value; }
		}

		/// <summary>
		/// Loads the level at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }

		public static void Quit() { Engine.Quit = true; }

		/// <summary>
		/// Writes a blank one-pixel PNG, there being no renderer.
		/// </summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
		}
	}

	/// <summary>
	/// Kept as key=value lines in a file under persistentDataPath, so values outlive the program.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, float> Read()
		{
			if (!File.Exists(file)) return new Dictionary<string, float>();
			return File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Dictionary<string, float> values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Read().TryGetValue(key, out float value) ? value : defaultValue;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing: there is no renderer.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		bool played;
		float playedAt;

		/// <summary>
		/// True until the clip's length of game time has passed since Play, unless it loops.
		/// </summary>
		public bool isPlaying { get { return played && clip != null && (loop || Time.time < playedAt + clip.length); } }

		public void Play()
		{
			played = true;
			playedAt = Time.time;
			Engine.Sounds.Add((clip.name, volume));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Engine.Sounds.Add((clip.name, volume));
		}
	}

	/// <summary>
	/// An orthographic camera.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		/// <summary>
		/// The camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelsPerUnit = rect.height * Screen.height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3((rect.x + rect.width / 2) * Screen.width + offset.x * pixelsPerUnit,
			                   (rect.y + rect.height / 2) * Screen.height + offset.y * pixelsPerUnit, offset.z);
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
}
