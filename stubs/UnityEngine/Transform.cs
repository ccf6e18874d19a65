// Stand-in for the Unity engine (not the engine): Transform.
using System.Collections.Generic;

namespace UnityEngine
{
	// World position = parent's world position + local position (parent rotation and scale are
	// not applied to positions). Rotation and scale are the transform's own.
	public class Transform : Component
	{
		internal Transform parentRaw;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 _local = Vector3.zero;
		Quaternion _rotation = Quaternion.identity;
		Vector3 _scale = Vector3.one;

		public Vector3 position
		{
			get { return parentRaw == null ? _local : parentRaw.position + _local; }
			set { _local = parentRaw == null ? value : value - parentRaw.position; }
		}

		public Vector3 localPosition { get { return _local; } set { _local = value; } }
		public Quaternion rotation { get { return _rotation; } set { _rotation = value; } }
		public Vector3 localScale { get { return _scale; } set { _scale = value; } }

		// Product of the scales up the chain (used for collider sizes).
		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = _scale;
				for (Transform p = parentRaw; p != null; p = p.parentRaw)
					s = new Vector3(s.x * p._scale.x, s.y * p._scale.y, s.z * p._scale.z);
				return s;
			}
		}

		public Vector3 forward { get { return _rotation * Vector3.forward; } }

		public Transform parent
		{
			get { return parentRaw; }
			set
			{
				if (value == this)
					return;
				Vector3 world = position;
				if (parentRaw != null)
					parentRaw.children.Remove(this);
				parentRaw = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name)
		{
			foreach (Transform c in children)
				if (!c.destroyed && c.gameObject.name == name)
					return c;
			return null;
		}

		public void Translate(float x, float y, float z)
		{
			_local = _local + new Vector3(x, y, z);
		}
	}
}
