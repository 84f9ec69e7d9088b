// Stand-in for the Unity engine: plain physics. Bodies move by their velocity under gravity; overlaps that
// begin send OnTriggerEnter or OnCollisionEnter; a solid contact only stops the body where it touched.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		internal static HashSet<long> sTouching = new HashSet<long>();
		static HashSet<int> sIgnoredLayers = new HashSet<int>();

		/// <summary>The project's layer collision matrix: bodies and colliders on these two layers never touch.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			int tKey = System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2);
			if (ignore) sIgnoredLayers.Add(tKey); else sIgnoredLayers.Remove(tKey);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool tFound = false;
			foreach (Collider tCol in Colliders())
			{
				if ((layerMask & (1 << tCol.gameObject.layer)) == 0) continue;
				float tDist;
				// A box that holds the ray's origin is hit at distance 0 here, since tMin starts
				// at 0; Unity's Raycast does not report colliders the ray starts inside.
				if (SegmentHitsBox(ray.origin, ray.direction, maxDistance, tCol.WorldCenter, tCol.HalfExtents, out tDist)
					&& (!tFound || tDist < hitInfo.mDistance))
				{
					tFound = true;
					hitInfo.mDistance = tDist;
					hitInfo.mPoint = ray.GetPoint(tDist);
					hitInfo.mCollider = tCol;
				}
			}
			return tFound;
		}

		static List<Collider> Colliders()
		{
			List<Collider> tList = new List<Collider>();
			foreach (GameObject tObj in PlayerLoop.Objects())
			{
				if (!tObj.activeInHierarchy) continue;
				foreach (Component tComp in tObj.mComponents)
				{
					if (tComp is Collider && !tComp.mDestroyed) tList.Add((Collider)tComp);
				}
			}
			return tList;
		}

		/// <summary>Slab test of the segment origin + dir * t, t in [0, length], against the box.</summary>
		static bool SegmentHitsBox(Vector3 origin, Vector3 dir, float length, Vector3 center, Vector3 half, out float distance)
		{
			float tMin = 0f, tMax = length;
			float[] tO = { origin.x, origin.y, origin.z }, tD = { dir.x, dir.y, dir.z };
			float[] tLo = { center.x - half.x, center.y - half.y, center.z - half.z };
			float[] tHi = { center.x + half.x, center.y + half.y, center.z + half.z };
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(tD[i]) < 1e-9f)
				{
					if (tO[i] < tLo[i] || tO[i] > tHi[i]) return false;
					continue;
				}
				float t1 = (tLo[i] - tO[i]) / tD[i], t2 = (tHi[i] - tO[i]) / tD[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tMin) tMin = t1;
				if (t2 < tMax) tMax = t2;
				if (tMin > tMax) return false;
			}
			distance = tMin;
			return true;
		}

		/// <summary>One fixed step: move the bodies, then report the contacts that began.</summary>
		internal static void Step(float dt)
		{
			List<Rigidbody> tBodies = new List<Rigidbody>();
			foreach (GameObject tObj in PlayerLoop.Objects())
			{
				Rigidbody tBody = tObj.activeInHierarchy ? tObj.GetComponent<Rigidbody>() : null;
				if (tBody == null) continue;
				tBodies.Add(tBody);
				Vector3 tPos = tObj.transform.position;
				tBody.mLastPosition = tPos;
				if (!tBody.isKinematic)
				{
					if (tBody.useGravity) tBody.velocity += gravity * dt;
					tObj.transform.position = tPos + tBody.velocity * dt;
				}
			}
			List<Collider> tColliders = Colliders();
			HashSet<long> tNow = new HashSet<long>();
			List<Collider[]> tBegan = new List<Collider[]>();
			foreach (Rigidbody tBody in tBodies)
			{
				Vector3 tPos = tBody.transform.position;
				Vector3 tMove = tPos - tBody.mLastPosition;
				foreach (Component tComp in tBody.gameObject.mComponents)
				{
					Collider tMine = tComp as Collider;
					if (tMine == null || tMine.mDestroyed) continue;
					foreach (Collider tOther in tColliders)
					{
						if (tOther.gameObject == tBody.gameObject) continue;
						int tLayers = System.Math.Min(tMine.gameObject.layer, tOther.gameObject.layer) * 32 + System.Math.Max(tMine.gameObject.layer, tOther.gameObject.layer);
						if (sIgnoredLayers.Contains(tLayers)) continue;
						// The other box grown by this one's half size, swept from the last position.
						Vector3 tHalf = tOther.HalfExtents + tMine.HalfExtents;
						Vector3 tStart = tMine.WorldCenter - tMove;
						float tLength = tMove.magnitude, tDist;
						bool tHit = SegmentHitsBox(tStart, tLength > 0f ? tMove / tLength : Vector3.forward, tLength, tOther.WorldCenter, tHalf, out tDist);
						if (!tHit) continue;
						long tKey = ((long)tMine.GetHashCode() << 32) | (uint)tOther.GetHashCode();
						tNow.Add(tKey);
						if (sTouching.Contains(tKey)) continue;
						// Only contacts that begin send a message here; Unity also sends the Stay
						// and Exit messages for triggers and collisions.
						tBegan.Add(new Collider[] { tMine, tOther });
						// A solid contact stops the body where it first touched, as Unity's solver would, not inside.
						if (!tMine.isTrigger && !tOther.isTrigger && !tBody.isKinematic) tBody.transform.position = tBody.mLastPosition + (tLength > 0f ? tMove / tLength : Vector3.zero) * tDist;
					}
				}
			}
			sTouching = tNow;
			foreach (Collider[] tPair in tBegan)
			{
				if (tPair[0].mDestroyed || tPair[1].mDestroyed) continue;
				if (tPair[0].isTrigger || tPair[1].isTrigger)
				{
					PlayerLoop.SendMessage(tPair[0].gameObject, "OnTriggerEnter", tPair[1]);
					PlayerLoop.SendMessage(tPair[1].gameObject, "OnTriggerEnter", tPair[0]);
				}
				else
				{
					// Here a kinematic body meeting a solid collider that has no body still gets
					// OnCollisionEnter; in Unity a kinematic body reports collisions only with
					// non-kinematic bodies.
					PlayerLoop.SendMessage(tPair[0].gameObject, "OnCollisionEnter", new Collision { mCollider = tPair[1] });
					PlayerLoop.SendMessage(tPair[1].gameObject, "OnCollisionEnter", new Collision { mCollider = tPair[0] });
				}
			}
		}
	}
}
