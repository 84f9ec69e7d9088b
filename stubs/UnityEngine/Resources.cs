// Stand-in for the Unity engine: Resources.Load reads the view Resources/NAME.json next to the game's assembly
// into a template object that is not part of the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, GameObject> sCache = new Dictionary<string, GameObject>();

		/// <summary>The prefab of that name, or null when there is none.</summary>
		public static Object Load(string path)
		{
			GameObject tPrefab;
			if (sCache.TryGetValue(path, out tPrefab)) return tPrefab;
			string tFile = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(tFile)) return null;
			using (JsonDocument tDoc = JsonDocument.Parse(File.ReadAllText(tFile)))
			{
				List<KeyValuePair<Component, JsonElement>> tFields = new List<KeyValuePair<Component, JsonElement>>();
				tPrefab = PrefabReader.Build(tDoc.RootElement, null, tFields);
				tPrefab.mIsAsset = true;
				sCache[path] = tPrefab;
				foreach (KeyValuePair<Component, JsonElement> tEntry in tFields)
				{
					PrefabReader.SetFields(tEntry.Key, tEntry.Value, tPrefab);
				}
			}
			return tPrefab;
		}
	}
}
