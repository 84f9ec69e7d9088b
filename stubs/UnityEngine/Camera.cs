// Stand-in for the Unity engine: a perspective camera; only its maths is done, nothing is rendered.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject tObj in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera tCam = tObj.GetComponent<Camera>();
					if (tCam != null && tCam.enabled) return tCam;
				}
				return null;
			}
		}

		float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		Vector3 ViewDirection(Vector3 screen)
		{
			float tX = (2f * screen.x / Screen.width - 1f) * TanHalf * Aspect;
			float tY = (2f * screen.y / Screen.height - 1f) * TanHalf;
			return new Vector3(tX, tY, 1f);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 tDir = transform.rotation * ViewDirection(position).normalized;
			return new Ray(transform.position + tDir * nearClipPlane, tDir);
		}

		/// <summary>z of the screen point is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * (ViewDirection(position) * position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 tLocal = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (tLocal.z == 0f) return Vector3.zero;
			float tX = (tLocal.x / (tLocal.z * TanHalf * Aspect) + 1f) * 0.5f * Screen.width;
			float tY = (tLocal.y / (tLocal.z * TanHalf) + 1f) * 0.5f * Screen.height;
			return new Vector3(tX, tY, tLocal.z);
		}
	}
}
