// Stand-in for the Unity engine: saved settings, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues = new Dictionary<string, object>();

		public static void DeleteAll() { sValues.Clear(); }
		public static bool HasKey(string key) { return sValues.ContainsKey(key); }
		public static void SetInt(string key, int value) { sValues[key] = value; }
		public static void SetString(string key, string value) { sValues[key] = value; }

		public static int GetInt(string key)
		{
			object tValue;
			return sValues.TryGetValue(key, out tValue) && tValue is int ? (int)tValue : 0;
		}

		public static string GetString(string key)
		{
			object tValue;
			return sValues.TryGetValue(key, out tValue) && tValue is string ? (string)tValue : "";
		}
	}
}
