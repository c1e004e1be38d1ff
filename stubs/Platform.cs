// Stand-in for the Unity engine's application services (Debug, Screen, Application, Time,
// PlayerPrefs) and its Android bridge. There is no Android activity here: a call prints
// "android: <method> <args>". PlayerPrefs are kept in the file named by the environment variable
// PLAYERPREFS_PATH (default: playerprefs.txt in the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	/// <summary>Game time, advanced only by Engine.Frame, never the wall clock.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1f;
	}

	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine(("android: " + methodName + " " + string.Join(" ", args)).TrimEnd());
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public FieldType GetStatic<FieldType>(string fieldName) where FieldType : AndroidJavaObject, new() { return new FieldType(); }
	}

	/// <summary>Every SetInt writes the file, every GetInt reads it, so values outlive a restart.</summary>
	public static class PlayerPrefs
	{
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(Path)) {
				return new Dictionary<string, int>();
			}
			return File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Read().TryGetValue(key, out int v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(Path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void Save() { }
	}
}
