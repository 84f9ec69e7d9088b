// Stand-in for the Unity engine: position, rotation and scale in a parent/child tree.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, setting parent here keeps the world position and rotation but not the world
	/// scale, and TransformPoint and InverseTransformPoint apply the parents' scales per axis
	/// instead of through a full matrix, so a rotated child under an unevenly scaled parent is
	/// never skewed as it would be in Unity.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform Root
		{
			get { Transform t = this; while (t.mParent != null) t = t.mParent; return t; }
		}

		internal Vector3 lossyScale
		{
			get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
		}

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 tPos = position;
				Quaternion tRot = rotation;
				SetParent(value);
				position = tPos;
				rotation = tRot;
			}
		}

		internal void SetParent(Transform value)
		{
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = value;
			if (value != null) value.mChildren.Add(this);
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public int childCount { get { return mChildren.Count; } }

		public Transform GetChild(int index)
		{
			return mChildren[index];
		}

		public Transform Find(string name)
		{
			Transform tCur = this;
			foreach (string tPart in name.Split('/'))
			{
				Transform tNext = null;
				foreach (Transform tChild in tCur.mChildren)
				{
					if (tChild.mGameObject.mName == tPart) { tNext = tChild; break; }
				}
				if (tNext == null) return null;
				tCur = tNext;
			}
			return tCur;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(mChildren).GetEnumerator();
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 tLocal = Quaternion.Inverse(rotation) * (point - position);
			Vector3 tScale = lossyScale;
			return new Vector3(Div(tLocal.x, tScale.x), Div(tLocal.y, tScale.y), Div(tLocal.z, tScale.z));
		}

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.World) position += translation;
			else Translate(translation);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion tRot = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.World) rotation = tRot * rotation;
			else localRotation = localRotation * tRot;
		}
	}
}
