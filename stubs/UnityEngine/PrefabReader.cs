// Stand-in for the Unity engine: turns a view file into objects. A field value is read by the field's type:
// numbers, strings, bools, enum names, [x,y,z] vectors, [x,y,w,h] rects, arrays and lists; a string names an
// object of the same prefab by path, or with '@' another prefab; art and sound fields get a named blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	static class PrefabReader
	{
		static Dictionary<string, Type> sTypes = new Dictionary<string, Type>();
		static Dictionary<string, Object> sBlanks = new Dictionary<string, Object>();

		internal static GameObject Build(JsonElement json, Transform parent, List<KeyValuePair<Component, JsonElement>> fields)
		{
			JsonElement tValue;
			GameObject tObj = new GameObject(json.GetProperty("name").GetString(), false);
			tObj.mTransform.SetParent(parent);
			if (json.TryGetProperty("tag", out tValue)) tObj.tag = tValue.GetString();
			if (json.TryGetProperty("layer", out tValue)) tObj.layer = tValue.GetInt32();
			if (json.TryGetProperty("active", out tValue)) tObj.mActiveSelf = tValue.GetBoolean();
			if (json.TryGetProperty("position", out tValue)) tObj.mTransform.localPosition = (Vector3)Convert(tValue, typeof(Vector3), null);
			if (json.TryGetProperty("scale", out tValue)) tObj.mTransform.localScale = (Vector3)Convert(tValue, typeof(Vector3), null);
			if (json.TryGetProperty("components", out tValue))
			{
				foreach (JsonProperty tComp in tValue.EnumerateObject())
				{
					Type tType = FindType(tComp.Name);
					Component tNew = (Component)Activator.CreateInstance(tType, true);
					tNew.mGameObject = tObj;
					tObj.mComponents.Add(tNew);
					fields.Add(new KeyValuePair<Component, JsonElement>(tNew, tComp.Value));
				}
			}
			if (json.TryGetProperty("children", out tValue))
			{
				foreach (JsonElement tChild in tValue.EnumerateArray()) Build(tChild, tObj.mTransform, fields);
			}
			return tObj;
		}

		static Type FindType(string name)
		{
			Type tType;
			if (sTypes.TryGetValue(name, out tType)) return tType;
			foreach (Assembly tAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (Type tCandidate in tAssembly.GetTypes())
				{
					if (tCandidate.Name == name && typeof(Component).IsAssignableFrom(tCandidate)) tType = tCandidate;
				}
			}
			if (tType == null) throw new Exception("No component type " + name);
			sTypes[name] = tType;
			return tType;
		}

		internal static void SetFields(object target, JsonElement json, GameObject root)
		{
			foreach (JsonProperty tEntry in json.EnumerateObject())
			{
				Type tType = target.GetType();
				// Private fields and, failing a field, public properties are set here; Unity's
				// serializer fills only public or [SerializeField] fields, never properties.
				FieldInfo tField = tType.GetField(tEntry.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (tField != null)
				{
					tField.SetValue(target, Convert(tEntry.Value, tField.FieldType, root));
					continue;
				}
				PropertyInfo tProperty = tType.GetProperty(tEntry.Name);
				// A name with no field or property throws here; Unity's loader skips serialized
				// data that matches no field.
				if (tProperty == null) throw new Exception(tType.Name + " has no field " + tEntry.Name);
				tProperty.SetValue(target, Convert(tEntry.Value, tProperty.PropertyType, root));
			}
		}

		static float F(JsonElement json, int index)
		{
			return json[index].GetSingle();
		}

		static object Convert(JsonElement json, Type type, GameObject root)
		{
			if (json.ValueKind == JsonValueKind.Null) return null;
			if (type == typeof(int)) return json.GetInt32();
			if (type == typeof(float)) return json.GetSingle();
			if (type == typeof(bool)) return json.GetBoolean();
			if (type == typeof(string)) return json.GetString();
			if (type.IsEnum) return Enum.Parse(type, json.GetString());
			if (type == typeof(Vector2)) return new Vector2(F(json, 0), F(json, 1));
			if (type == typeof(Vector3)) return new Vector3(F(json, 0), F(json, 1), F(json, 2));
			if (type == typeof(Vector4)) return new Vector4(F(json, 0), F(json, 1), F(json, 2), F(json, 3));
			if (type == typeof(Rect)) return new Rect(F(json, 0), F(json, 1), F(json, 2), F(json, 3));
			if (type == typeof(Color)) return new Color(F(json, 0), F(json, 1), F(json, 2), F(json, 3));
			if (type == typeof(Quaternion)) return Quaternion.Euler(F(json, 0), F(json, 1), F(json, 2));
			if (type == typeof(LayerMask)) return new LayerMask { value = json.GetInt32() };
			if (type.IsArray)
			{
				Array tArray = Array.CreateInstance(type.GetElementType(), json.GetArrayLength());
				for (int i = 0; i < tArray.Length; i++) tArray.SetValue(Convert(json[i], type.GetElementType(), root), i);
				return tArray;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList tList = (IList)Activator.CreateInstance(type);
				foreach (JsonElement tItem in json.EnumerateArray()) tList.Add(Convert(tItem, type.GetGenericArguments()[0], root));
				return tList;
			}
			if (typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type)) return Reference(json.GetString(), type, root);
			if (typeof(Object).IsAssignableFrom(type)) return Blank(json.GetString(), type);
			if (json.ValueKind == JsonValueKind.Object)
			{
				object tValue = Activator.CreateInstance(type, true);
				SetFields(tValue, json, root);
				return tValue;
			}
			throw new Exception("Can't read a " + type.Name + " from " + json);
		}

		/// <summary>"Panel/Coins" inside this prefab ("" is its root), "@Name" another prefab.</summary>
		static object Reference(string path, Type type, GameObject root)
		{
			GameObject tObj;
			if (path.StartsWith("@")) tObj = (GameObject)Resources.Load(path.Substring(1));
			else if (path == "") tObj = root;
			else
			{
				Transform tFound = root.mTransform.Find(path);
				tObj = tFound != null ? tFound.mGameObject : null;
			}
			if (tObj == null) throw new Exception("No object " + path + " for a " + type.Name);
			if (type == typeof(GameObject)) return tObj;
			Component tComp = tObj.GetComponent(type);
			if (tComp == null) throw new Exception(path + " has no " + type.Name);
			return tComp;
		}

		/// <summary>Missing art and sound: one blank per name, so equal names are the same asset.</summary>
		static Object Blank(string name, Type type)
		{
			if (type == typeof(Texture)) type = typeof(Texture2D);
			string tKey = type.Name + ":" + name;
			Object tBlank;
			if (!sBlanks.TryGetValue(tKey, out tBlank))
			{
				tBlank = (Object)Activator.CreateInstance(type, true);
				tBlank.mName = name;
				sBlanks[tKey] = tBlank;
			}
			return tBlank;
		}
	}
}
