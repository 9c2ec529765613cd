// Stand-in for the Unity engine: the application and its stored preferences, in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The load takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Host.ms_Load = index;
		}

		public static void LoadLevel (string name)
		{
			Host.ms_Load = Host.IndexOf(name);
		}

		/// <summary>
		/// There is no store app here: the address is printed.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine("Application.Quit");
			Host.Quit = true;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ms_Ints;

		public static bool HasKey (string key)
		{
			return ms_Ints.ContainsKey(key);
		}

		public static int GetInt (string key)
		{
			int value;
			ms_Ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			ms_Ints[key] = value;
		}
	}
}
