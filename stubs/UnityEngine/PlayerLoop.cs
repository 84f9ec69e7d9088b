// Stand-in for the Unity engine: the player loop the host drives one frame at a time. It calls the scripts'
// messages by reflection (Awake, Start, FixedUpdate, Update, OnGUI), runs coroutines and physics, and
// carries out Destroy at the end of the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static List<GameObject> sObjects = new List<GameObject>();
		static List<Coroutine> sCoroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		static int sFrame;

		/// <summary>Exceptions the scripts threw, as Unity logs them and goes on.</summary>
		public static List<Exception> Errors = new List<Exception>();

		/// <summary>The text field as last drawn.</summary>
		public static string TextField { get { return GUI.sTextField; } }

		/// <summary>Empties the scene and the engine's state for a new run.</summary>
		public static void Reset()
		{
			foreach (GameObject tObj in sObjects) DestroyTree(tObj);
			sObjects.Clear();
			sCoroutines.Clear();
			sDestroyQueue.Clear();
			Errors.Clear();
			Physics.sTouching.Clear();
			Resources.sCache.Clear();
			Application.sPendingLevels.Clear();
			UnityPlayer.sMessages.Clear();
			Input.EndFrame();
			Input.sTyped = "";
			GUI.sTextField = null;
			Time.sTime = Time.sFixedTime = Time.sDeltaTime = 0f;
			Time.timeScale = 1f;
			sFrame = 0;
		}

		/// <summary>Live scene objects, in the order they were made.</summary>
		public static List<GameObject> Objects()
		{
			sObjects.RemoveAll(o => o.mDestroyed);
			return new List<GameObject>(sObjects);
		}

		internal static void Register(GameObject obj)
		{
			sObjects.Add(obj);
		}

		/// <summary>One frame of dt seconds, as Unity orders it.</summary>
		public static void RunFrame(float dt)
		{
			sFrame++;
			float tScaled = dt * Time.timeScale;
			Time.sDeltaTime = tScaled;
			Time.sTime += tScaled;
			RunStarts();
			while (Time.sFixedTime + Time.fixedDeltaTime <= Time.sTime + 1e-5f && Time.fixedDeltaTime > 0f)
			{
				Time.sFixedTime += Time.fixedDeltaTime;
				Time.sInFixedStep = true;
				RunStarts();
				CallAll("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.sInFixedStep = false;
			}
			RunStarts();
			UnityPlayer.DeliverMessages();
			// No LateUpdate is called in this loop; Unity calls it after Update and the resumed
			// coroutines.
			CallAll("Update");
			Application.LoadPendingLevels();
			RunCoroutines(false);
			GUI.sTextField = null;
			// OnGUI runs once per frame here; Unity calls it at least twice, for layout and
			// repaint, and again for input events.
			CallAll("OnGUI");
			RunCoroutines(true);
			RunDestroys();
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject tObj in Objects())
			{
				if (!tObj.activeInHierarchy) continue;
				foreach (Component tComp in tObj.mComponents.ToArray())
				{
					if (tComp is MonoBehaviour && !tComp.mDestroyed) yield return (MonoBehaviour)tComp;
				}
			}
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour tBehaviour in Behaviours())
			{
				if (tBehaviour.mAwoken && !tBehaviour.mStarted && tBehaviour.enabled && tBehaviour.gameObject.activeInHierarchy && !tBehaviour.mDestroyed)
				{
					tBehaviour.mStarted = true;
					// A Start written as an IEnumerator iterator does not run here, since the
					// returned enumerator is dropped; Unity starts it as a coroutine.
					Invoke(tBehaviour, "Start");
				}
			}
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour tBehaviour in Behaviours())
			{
				if (tBehaviour.mStarted && tBehaviour.enabled && tBehaviour.gameObject.activeInHierarchy && !tBehaviour.mDestroyed)
				{
					Invoke(tBehaviour, message);
				}
			}
		}

		internal static void Awake(Component comp)
		{
			if (comp.mAwoken || comp.mDestroyed) return;
			comp.mAwoken = true;
			if (comp is MonoBehaviour) Invoke(comp, "Awake");
		}

		/// <summary>Wakes what has not woken yet in a tree that just became active.</summary>
		internal static void OnActivated(GameObject obj)
		{
			if (!obj.activeInHierarchy) return;
			foreach (Component tComp in obj.mComponents.ToArray()) Awake(tComp);
			foreach (Transform tChild in obj.mTransform.mChildren.ToArray()) OnActivated(tChild.mGameObject);
		}

		/// <summary>Coroutines stop when their object is no longer active.</summary>
		internal static void OnDeactivated(GameObject obj)
		{
			sCoroutines.RemoveAll(c => !c.mOwner.gameObject.activeInHierarchy);
		}

		/// <summary>Sends a message to every script on the object, with one argument.</summary>
		internal static void SendMessage(GameObject obj, string message, object arg)
		{
			foreach (Component tComp in obj.mComponents.ToArray())
			{
				if (tComp is MonoBehaviour && !tComp.mDestroyed) Invoke(tComp, message, arg);
			}
		}

		static void Invoke(Component target, string message, params object[] args)
		{
			MethodInfo tMethod = FindMethod(target.GetType(), message, args.Length);
			if (tMethod == null) return;
			try
			{
				tMethod.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Debug.Log(e.InnerException);
			}
		}

		/// <summary>The most derived declaration of the message, private ones included.</summary>
		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string tKey = type.FullName + "." + name;
			MethodInfo tMethod;
			if (sMethods.TryGetValue(tKey, out tMethod)) return tMethod;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo tCandidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only a declaration with exactly argCount parameters matches, so an
					// OnCollisionEnter declared without its parameter is not called here; Unity
					// calls it either way.
					if (tCandidate.Name == name && tCandidate.GetParameters().Length == argCount) { tMethod = tCandidate; break; }
				}
				if (tMethod != null) break;
			}
			sMethods[tKey] = tMethod;
			return tMethod;
		}

		internal static void StartCoroutine(Coroutine routine)
		{
			sCoroutines.Add(routine);
			Step(routine);
		}

		static void Step(Coroutine routine)
		{
			bool tMore;
			try
			{
				tMore = routine.mRoutine.MoveNext();
			}
			catch (Exception e)
			{
				Errors.Add(e);
				Debug.Log(e);
				tMore = false;
			}
			if (!tMore)
			{
				sCoroutines.Remove(routine);
				return;
			}
			// Any other yielded value, such as WaitForFixedUpdate or a Coroutine, resumes next
			// frame like null; Unity waits for the fixed step or for that coroutine to end.
			object tWait = routine.mRoutine.Current;
			routine.mEndOfFrame = tWait is WaitForEndOfFrame;
			routine.mResumeTime = tWait is WaitForSeconds ? Time.time + ((WaitForSeconds)tWait).mSeconds : Time.time;
			routine.mResumeFrame = sFrame + 1;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine tRoutine in sCoroutines.ToArray())
			{
				if (!sCoroutines.Contains(tRoutine)) continue;
				GameObject tOwner = tRoutine.mOwner.mGameObject;
				if (tRoutine.mOwner.mDestroyed || tOwner.mDestroyed || !tOwner.activeInHierarchy)
				{
					sCoroutines.Remove(tRoutine);
					continue;
				}
				if (tRoutine.mEndOfFrame != endOfFrame) continue;
				if (endOfFrame || (Time.sTime >= tRoutine.mResumeTime && sFrame >= tRoutine.mResumeFrame)) Step(tRoutine);
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!Object.IsAlive(obj)) return;
			sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.sTime + delay));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> tEntry in sDestroyQueue.ToArray())
			{
				if (tEntry.Value > Time.sTime + 1e-5f) continue;
				sDestroyQueue.Remove(tEntry);
				if (!Object.IsAlive(tEntry.Key)) continue;
				if (tEntry.Key is GameObject)
				{
					GameObject tObj = (GameObject)tEntry.Key;
					tObj.mTransform.SetParent(null);
					DestroyTree(tObj);
				}
				else if (tEntry.Key is Component && !(tEntry.Key is Transform))
				{
					Component tComp = (Component)tEntry.Key;
					tComp.mDestroyed = true;
					tComp.mGameObject.mComponents.Remove(tComp);
				}
			}
			sCoroutines.RemoveAll(c => c.mOwner.mDestroyed);
		}

		static void DestroyTree(GameObject obj)
		{
			// No OnDisable or OnDestroy message is sent to the scripts here, unlike Unity.
			obj.mDestroyed = true;
			foreach (Component tComp in obj.mComponents) tComp.mDestroyed = true;
			foreach (Transform tChild in obj.mTransform.mChildren) DestroyTree(tChild.mGameObject);
		}
	}
}
