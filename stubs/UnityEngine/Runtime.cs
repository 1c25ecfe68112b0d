// Stands in for the engine's time, scene loading, saved preferences, console and random numbers, and for the yield instruction WaitForSeconds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static double levelLoaded;

		public static float timeScale { get; set; }

		// Scaled game time since the scene loaded: it stands still while timeScale is 0.
		public static float timeSinceLevelLoad
		{
			get { return (float) (now - levelLoaded); }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static int CeilToInt(float f)
		{
			return (int) Math.Ceiling(f);
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}
