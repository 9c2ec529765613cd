// Stand-in for the Unity engine: input, the orthographic camera and ray casts against box colliders.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// Set for one frame at a time by Host.Press, Host.Release and Host.Escape.
	/// </summary>
	public static class Input
	{
		internal static bool ms_Down;
		internal static bool ms_Up;
		internal static bool ms_Escape;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown (KeyCode key)
		{
			return key == KeyCode.Escape && ms_Escape;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && ms_Down;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && ms_Up;
		}
	}

	/// <summary>
	/// Orthographic, looking along +z, on a 1280 by 720 screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public int pixelWidth
		{
			// Fixed at 1280 in this stub, whereas Unity reports the camera's actual pixel width.
			get { return 1280; }
		}

		public int pixelHeight
		{
			get { return 720; }
		}

		private float HalfWidth
		{
			get { return orthographicSize * pixelWidth / pixelHeight; }
		}

		public static Camera main
		{
			get
			{
				// Tags are ignored here, while Unity's Camera.main returns only an enabled camera
				// tagged MainCamera.
				foreach (GameObject go in Host.ms_Objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.isActiveAndEnabled) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x * 2f / pixelWidth - 1f) * HalfWidth, c.y + (p.y * 2f / pixelHeight - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / HalfWidth + 1f) * pixelWidth / 2f, ((p.y - c.y) / orthographicSize + 1f) * pixelHeight / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component {}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public static class Physics
	{
		/// <summary>
		/// Finds the nearest active box collider under the ray's point, the ray going along +z.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Host.ms_Objects)
			{
				// Only box colliders are tested, unrotated and along +z, while Unity's
				// Physics.Raycast checks every collider type along any ray direction.
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position;
				Vector3 s = go.transform.localScale;
				float distance = p.z - box.size.z * s.z / 2f - ray.origin.z;
				if (Mathf.Abs(ray.origin.x - p.x) <= box.size.x * s.x / 2f && Mathf.Abs(ray.origin.y - p.y) <= box.size.y * s.y / 2f
					&& distance >= 0f && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
