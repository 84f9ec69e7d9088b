// Stand-in for the Unity engine: Instantiate. Copies an object tree with its components' fields; references into
// the copied tree are pointed at the copies, and the copy is named "Name(Clone)".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation, bool place)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject tSource = original is GameObject ? (GameObject)original : ((Component)original).mGameObject;
			Dictionary<object, object> tMap = new Dictionary<object, object>();
			List<GameObject> tMade = new List<GameObject>();
			GameObject tCopy = CopyTree(tSource, null, tMap, tMade);
			tCopy.mName = tSource.mName + "(Clone)";
			foreach (KeyValuePair<object, object> tPair in new List<KeyValuePair<object, object>>(tMap))
			{
				if (tPair.Key is Component) CopyFields(tPair.Key, tPair.Value, tMap);
			}
			if (place)
			{
				tCopy.mTransform.localPosition = position;
				tCopy.mTransform.localRotation = rotation;
			}
			foreach (GameObject tObj in tMade) PlayerLoop.Register(tObj);
			PlayerLoop.OnActivated(tCopy);
			return original is GameObject ? tCopy : (Object)tMap[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<GameObject> made)
		{
			GameObject tObj = new GameObject(source.mName, false);
			made.Add(tObj);
			map[source] = tObj;
			tObj.tag = source.tag;
			tObj.layer = source.layer;
			tObj.mActiveSelf = source.mActiveSelf;
			Transform tFrom = source.mTransform, tTo = tObj.mTransform;
			tTo.localPosition = tFrom.localPosition;
			tTo.localRotation = tFrom.localRotation;
			tTo.localScale = tFrom.localScale;
			tTo.SetParent(parent);
			map[tFrom] = tTo;
			foreach (Component tComp in source.mComponents)
			{
				if (tComp is Transform || tComp.mDestroyed) continue;
				Component tNew = (Component)Activator.CreateInstance(tComp.GetType(), true);
				tNew.mGameObject = tObj;
				tObj.mComponents.Add(tNew);
				map[tComp] = tNew;
			}
			foreach (Transform tChild in source.mTransform.mChildren) CopyTree(tChild.mGameObject, tTo, map, made);
			return tObj;
		}

		/// <summary>Engine parts keep all their state; scripts keep their public fields, as Unity serialises them.</summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			bool tEngine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo tField in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields marked SerializeField are skipped here and public fields
					// marked NonSerialized are copied, unlike Unity, which copies the first and
					// not the second.
					if ((!tEngine && !tField.IsPublic) || typeof(Delegate).IsAssignableFrom(tField.FieldType)) continue;
					if (t == typeof(MonoBehaviour)) continue;
					tField.SetValue(to, CopyValue(tField.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object tMapped;
			if (value is Object) return map.TryGetValue(value, out tMapped) ? tMapped : value;
			Type tType = value.GetType();
			if (value is Array)
			{
				Array tFrom = (Array)value;
				Array tTo = Array.CreateInstance(tType.GetElementType(), tFrom.Length);
				for (int i = 0; i < tFrom.Length; i++) tTo.SetValue(CopyValue(tFrom.GetValue(i), map), i);
				return tTo;
			}
			if (tType.IsGenericType && tType.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList tTo = (IList)Activator.CreateInstance(tType);
				foreach (object tItem in (IList)value) tTo.Add(CopyValue(tItem, map));
				return tTo;
			}
			if (tType.IsClass && tType.Assembly != typeof(object).Assembly && tType.IsDefined(typeof(SerializableAttribute), false))
			{
				object tTo = Activator.CreateInstance(tType, true);
				foreach (FieldInfo tField in tType.GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					tField.SetValue(tTo, CopyValue(tField.GetValue(value), map));
				}
				return tTo;
			}
			// A public field of a class type without Serializable keeps the same object in the
			// copy, whereas Unity does not serialise it, so the clone gets that field's initial
			// value.
			return value;
		}
	}
}
