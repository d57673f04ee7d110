// Stand-in for the Unity engine (UnityEngine.Camera, GeometryUtility): renders nothing, but projects points
// with a real perspective/orthographic projection from its transform, field of view and the screen size.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float m_Aspect = -1f;
		public float fieldOfView { get; set; } = 60f;
		public float fov { get => fieldOfView; set => fieldOfView = value; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		public Rect pixelRect
		{
			get { Rect r = rect; float w = Screen.width, h = Screen.height; return new Rect(r.x * w, r.y * h, r.width * w, r.height * h); }
			set { float w = Math.Max(1, Screen.width), h = Math.Max(1, Screen.height); rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h); }
		}
		public float pixelWidth => pixelRect.width;
		public float pixelHeight => pixelRect.height;
		public float aspect
		{
			get { if (m_Aspect > 0f) return m_Aspect; Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
			// In this stub a positive set aspect holds until a value of zero or less is set,
			// whereas Unity keeps it until ResetAspect is called, a method this stub lacks.
			set => m_Aspect = value;
		}

		// the first enabled camera tagged "MainCamera"
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (o is Camera c && c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		// half extents of the view at distance 1 (perspective) or in world units (orthographic)
		Vector2 Half()
		{
			float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 h = Half();
			float d = orthographic ? 1f : l.z;
			return new Vector3(l.x / (d * h.x) * 0.5f + 0.5f, l.y / (d * h.y) * 0.5f + 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 h = Half();
			float d = orthographic ? 1f : v.z;
			Vector3 l = new Vector3((v.x - 0.5f) * 2f * h.x * d, (v.y - 0.5f) * 2f * h.y * d, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s)
		{
			Rect r = pixelRect;
			return new Vector3(r.width != 0f ? (s.x - r.x) / r.width : 0f, r.height != 0f ? (s.y - r.y) / r.height : 0f, s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
		public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
		// from the near plane, away from the eye
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 v = ScreenToViewportPoint(s);
			v.z = nearClipPlane;
			Vector3 o = ViewportToWorldPoint(v);
			return new Ray(o, orthographic ? transform.forward : o - transform.position);
		}
	}

	public static class GeometryUtility
	{
		// left, right, bottom, top, near, far; normals point into the view volume
		public static Plane[] CalculateFrustumPlanes(Camera cam)
		{
			Transform t = cam.transform;
			Quaternion q = t.rotation;
			Vector3 pos = t.position, fwd = q * Vector3.forward;
			Plane[] p = new Plane[6];
			if (cam.orthographic)
			{
				float h = cam.orthographicSize, w = h * cam.aspect;
				p[0] = new Plane(q * Vector3.right, pos - q * Vector3.right * w);
				p[1] = new Plane(q * Vector3.left, pos + q * Vector3.right * w);
				p[2] = new Plane(q * Vector3.up, pos - q * Vector3.up * h);
				p[3] = new Plane(q * Vector3.down, pos + q * Vector3.up * h);
			}
			else
			{
				float h = (float)Math.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * cam.aspect;
				p[0] = new Plane(q * new Vector3(1, 0, w), pos);
				p[1] = new Plane(q * new Vector3(-1, 0, w), pos);
				p[2] = new Plane(q * new Vector3(0, 1, h), pos);
				p[3] = new Plane(q * new Vector3(0, -1, h), pos);
			}
			p[4] = new Plane(fwd, pos + fwd * cam.nearClipPlane);
			p[5] = new Plane(-fwd, pos + fwd * cam.farClipPlane);
			return p;
		}
	}
}
