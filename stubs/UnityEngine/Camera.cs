// Stand-in for Unity's UnityEngine.Camera: projection settings and real point conversions between world and
// screen space for the 1280x720 screen; nothing is rendered.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Perspective settings of a default camera.
		float m_FieldOfView = 60f;
		float m_NearClipPlane = 0.3f;
		float m_FarClipPlane = 1000f;

		public bool orthographic;
		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
		public float orthographicSize = 5f;
		public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
		public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture;

		// The enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Object o in SceneRegistry.FindObjectsOfType(typeof(Camera), false))
				{
					Camera c = (Camera)o;
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		/// <summary>
		/// Private in this stub and always derived from pixelRect (1 for a zero height), whereas
		/// Unity's Camera has a public, settable aspect.
		/// </summary>
		float Aspect { get { Rect r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; } }

		Matrix4x4 Projection
		{
			get
			{
				if (orthographic)
				{
					float h = orthographicSize, w = h * Aspect;
					return Matrix4x4.Ortho(-w, w, -h, h, m_NearClipPlane, m_FarClipPlane);
				}
				return Matrix4x4.Perspective(m_FieldOfView, Aspect, m_NearClipPlane, m_FarClipPlane);
			}
		}

		// Viewport space: 0..1 across the camera's rect, z = distance in front of the camera.
		Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			Vector4 clip = Projection * new Vector4(local.x, local.y, -local.z, 1f);
			float w = clip.w != 0f ? clip.w : 1f;
			return new Vector3((clip.x / w + 1f) * 0.5f, (clip.y / w + 1f) * 0.5f, local.z);
		}

		/// <summary>
		/// Private in this stub, as are WorldToViewportPoint and the field of view, while Unity's
		/// Camera offers all three publicly.
		/// </summary>
		Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float z = position.z;
			float x = position.x * 2f - 1f, y = position.y * 2f - 1f;
			float h = orthographic ? orthographicSize : (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * z;
			float w = h * Aspect;
			return transform.TransformPoint(new Vector3(x * w, y * h, z));
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.width != 0f ? (position.x - r.x) / r.width : 0f, r.height != 0f ? (position.y - r.y) / r.height : 0f, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 viewport = ScreenToViewportPoint(position);
			Vector3 near = ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, m_NearClipPlane));
			Vector3 far = ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, m_NearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}

	public struct Ray
	{
		Vector3 m_Origin;
		Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

		public Vector3 origin { get { return m_Origin; } }
		public Vector3 direction { get { return m_Direction; } }
		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}
}
