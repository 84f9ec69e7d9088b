// Stand-in for the Unity engine: a scene object with its components and Unity 4 shortcuts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;
		internal bool mIsAsset;
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			mName = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (register) PlayerLoop.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = mTransform; t != null; t = t.mParent)
				{
					if (!t.mGameObject.mActiveSelf) return false;
				}
				return !mDestroyed;
			}
		}

		internal bool InScene
		{
			get { return !mDestroyed && !mTransform.Root.mGameObject.mIsAsset; }
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			bool tWasActive = activeInHierarchy;
			mActiveSelf = value;
			if (!InScene) return;
			if (!tWasActive && activeInHierarchy) PlayerLoop.OnActivated(this);
			else if (tWasActive && !activeInHierarchy) PlayerLoop.OnDeactivated(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component tComp = (Component)Activator.CreateInstance(type, true);
			tComp.mGameObject = this;
			mComponents.Add(tComp);
			if (InScene && activeInHierarchy) PlayerLoop.Awake(tComp);
			return tComp;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component tComp in mComponents)
			{
				if (!tComp.mDestroyed && type.IsInstanceOfType(tComp)) return tComp;
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component tComp in mComponents)
			{
				if (!tComp.mDestroyed && tComp.GetType().Name == type) return tComp;
			}
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>Active scene objects only.</summary>
		public static GameObject Find(string name)
		{
			// Names are compared whole, so "A/B" matches only an object named exactly that, unlike
			// Unity, which follows such a path down the hierarchy.
			foreach (GameObject tObj in PlayerLoop.Objects())
			{
				if (tObj.mName == name && tObj.activeInHierarchy) return tObj;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] tFound = FindGameObjectsWithTag(tag);
			return tFound.Length > 0 ? tFound[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty array in this stub, and null from
			// FindGameObjectWithTag, unlike Unity, which throws.
			List<GameObject> tFound = new List<GameObject>();
			foreach (GameObject tObj in PlayerLoop.Objects())
			{
				if (tObj.tag == tag && tObj.activeInHierarchy) tFound.Add(tObj);
			}
			return tFound.ToArray();
		}
	}
}
