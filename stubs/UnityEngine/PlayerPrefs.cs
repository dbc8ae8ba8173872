// Stand-in for the Unity engine's PlayerPrefs (the engine is absent here): kept in a text file,
// playerprefs.txt in the working directory unless PLAYERPREFS_PATH names another, read at first use
// of that file and written by Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static string loadedPath;
		private static Dictionary<string, string> values;

		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (loadedPath != FilePath)
				{
					loadedPath = FilePath;
					values = new Dictionary<string, string>();
					if (File.Exists(loadedPath))
						foreach (string line in File.ReadAllLines(loadedPath))
						{
							string[] keyAndValue = line.Split('\t');
							values[keyAndValue[0]] = keyAndValue[1];
						}
				}
				return values;
			}
		}

		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		/// <summary>0 for a missing key.</summary>
		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}
}
