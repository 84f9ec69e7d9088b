// Stand-in for the Unity engine: a part of a GameObject, with the Unity 4 shortcuts.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.mTransform; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return mGameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public Component GetComponent(string type) { return mGameObject.GetComponent(type); }

		/// <summary>
		/// Unlike Unity 4's Component, this stub has no animation shortcut; use the GameObject's
		/// own.
		/// </summary>
		public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public AudioSource audio { get { return mGameObject.audio; } }
		public GUIText guiText { get { return mGameObject.guiText; } }
		public GUITexture guiTexture { get { return mGameObject.guiTexture; } }
		public Camera camera { get { return mGameObject.camera; } }
		public Collider collider { get { return mGameObject.collider; } }
	}
}
