// Stands in for the Unity engine: the application, saved preferences, time, sound and input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistentData");
		public static event Action quitting;

		public static string identifier { get { return "com.example.flight.pilot.simulator.games.free"; } }
		public static bool isEditor { get { return false; } }
		public static int loadedLevel { get { return PlayerLoop.loadedLevel; } }

		public static void LoadLevel(string name)
		{
			LoadLevel(PlayerLoop.scenes.FindIndex(s => s.Key == name));
		}

		public static void LoadLevel(int index) { PlayerLoop.pending = index; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitting?.Invoke();
		}

		// Nothing is opened or fetched: the address is printed.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>
	/// Kept in memory for the run; a missing key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			saved.TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value) { saved[key] = value; }

		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static KeyCode held;

		/// <summary>
		/// Holds the key down for the next frame.
		/// </summary>
		public static void Hold(KeyCode key) { held = key; }

		public static bool GetKey(KeyCode key) { return key != KeyCode.None && key == held; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
