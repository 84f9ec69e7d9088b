// Stand-in for the Unity engine: base of every engine object. A destroyed object compares equal to null.
namespace UnityEngine
{
	public class Object
	{
		internal string mName = "";
		internal bool mDestroyed;

		public string name
		{
			get { return this is Component ? ((Component)this).gameObject.mName : mName; }
			set { if (this is Component) ((Component)this).gameObject.mName = value; else mName = value; }
		}

		internal static bool IsAlive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.mDestroyed;
		}

		public static void Destroy(Object obj)
		{
			PlayerLoop.Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			PlayerLoop.Destroy(obj, t);
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, Vector3.zero, Quaternion.identity, false);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, position, rotation, true);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool tAliveA = IsAlive(a), tAliveB = IsAlive(b);
			if (!tAliveA || !tAliveB) return tAliveA == tAliveB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return IsAlive(o);
		}

		public override bool Equals(object o)
		{
			return this == (o as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Only the name comes back here; Unity's ToString adds the type in brackets, as in
			// "Cube (UnityEngine.GameObject)".
			return name;
		}
	}
}
