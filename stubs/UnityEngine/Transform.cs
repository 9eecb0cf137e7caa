// Stand-in for Unity's UnityEngine.Transform: position, rotation and scale in a real parent/child tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition = Vector3.zero;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		protected internal Transform() { }

		internal void CopyLocalFrom(Transform src)
		{
			m_LocalPosition = src.m_LocalPosition;
			m_LocalRotation = src.m_LocalRotation;
			m_LocalScale = src.m_LocalScale;
		}

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return (object)m_Parent != null ? m_Parent.localToWorldMatrix.MultiplyPoint3x4(m_LocalPosition) : m_LocalPosition; }
			set { localPosition = (object)m_Parent != null ? m_Parent.worldToLocalMatrix.MultiplyPoint3x4(value) : value; }
		}

		public Quaternion rotation
		{
			get { return (object)m_Parent != null ? m_Parent.rotation * m_LocalRotation : m_LocalRotation; }
			set { localRotation = (object)m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value; }
		}

		public Vector3 lossyScale
		{
			// Multiplies the scales component by component and ignores rotation, whereas Unity
			// derives lossyScale from the world matrix, so the two differ under a rotated,
			// non-uniformly scaled parent.
			get { return (object)m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, m_LocalScale) : m_LocalScale; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return (object)m_Parent != null ? m_Parent.localToWorldMatrix * local : local;
			}
		}
		internal Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 TransformPoint(Vector3 position) { return localToWorldMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformPoint(Vector3 position) { return worldToLocalMatrix.MultiplyPoint3x4(position); }

		// About the object's own axes (Space.Self, the only space the callers ask for).
		public void Rotate(Vector3 axis, float angle) { localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis); }
		/// <summary>
		/// relativeTo is ignored, so Space.World still rotates about the object's own axes here,
		/// unlike Unity.
		/// </summary>
		public void Rotate(Vector3 axis, float angle, Space relativeTo) { Rotate(axis, angle); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1E-10f) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}

		// Hierarchy
		public Transform parent
		{
			get { return m_Parent; }
			set { Reparent(value, true); }
		}

		void Reparent(Transform parent, bool worldPositionStays)
		{
			if ((object)parent == (object)m_Parent) return;
			for (Transform t = parent; (object)t != null; t = t.m_Parent)
				if ((object)t == (object)this) { Debug.LogError("Cannot make a transform a child of itself."); return; }
			Vector3 worldPos = Vector3.zero; Quaternion worldRot = Quaternion.identity; Vector3 worldScale = Vector3.one;
			if (worldPositionStays) { worldPos = position; worldRot = rotation; worldScale = lossyScale; }
			if ((object)m_Parent != null) SceneRegistry.RemoveChild(m_Parent, this);
			m_Parent = parent;
			if ((object)parent != null) parent.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = worldPos;
				rotation = worldRot;
				if ((object)parent != null)
				{
					Vector3 ps = parent.lossyScale;
					m_LocalScale = new Vector3(ps.x != 0f ? worldScale.x / ps.x : 0f, ps.y != 0f ? worldScale.y / ps.y : 0f, ps.z != 0f ? worldScale.z / ps.z : 0f);
				}
				else m_LocalScale = worldScale;
			}
			SceneRegistry.RefreshActivation(m_GameObject);
		}

		public Transform root
		{
			get { Transform t = this; while ((object)t.m_Parent != null) t = t.m_Parent; return t; }
		}

		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		// By path ("a/b"); missing art (a blank or placeholder) answers a part it lacks with a blank child.
		public Transform Find(string name)
		{
			Transform cur = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.m_Children) if (c.name == part) { next = c; break; }
				if ((object)next == null) next = SceneRegistry.BlankChild(cur, part);
				if ((object)next == null) return null;
				cur = next;
			}
			return cur;
		}

		public Transform FindChild(string name) { return Find(name); }

		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; (object)t != null; t = t.m_Parent) if ((object)t == (object)parent) return true;
			return false;
		}

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}

	public enum Space
	{
		Self = 1
	}
}
