// Stand-in for the Unity engine (not the engine): renderers, assets, camera, light, sound, GUI. Nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }

		internal Material Copy()
		{
			Material m = new Material();
			m.name = name;
			foreach (KeyValuePair<string, Color> kv in colors) m.colors[kv.Key] = kv.Value;
			foreach (KeyValuePair<string, float> kv in floats) m.floats[kv.Key] = kv.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		bool _enabled = true;
		Material _material;
		string _sortingLayerName = "Default";
		int _sortingOrder;

		public bool enabled { get { return _enabled; } set { _enabled = value; } }

		public Material material
		{
			// Unity's getter gives each renderer its own copy of a shared material; this stub
			// returns the assigned Material itself, so renderers given one Material share it.
			get
			{
				if (_material == null)
					_material = new Material { name = "Default (Instance)" };
				return _material;
			}
			set { _material = value; }
		}

		public string sortingLayerName { get { return _sortingLayerName; } set { _sortingLayerName = value; } }
		public int sortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }

		internal override void AfterClone()
		{
			if (_material != null)
				_material = _material.Copy();
		}
	}

	public class SpriteRenderer : Renderer
	{
		Sprite _sprite;
		Color _color = Color.white;

		public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
		public Color color { get { return _color; } set { _color = value; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Shader : Object
	{
	}

	public class TextAsset : Object
	{
		internal string content = "";

		public string text { get { return content; } }
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Camera : Behaviour
	{
		// The Camera on the first active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				// Unlike Unity, this does not skip a disabled Camera component; only the object's
				// tag and activity are checked.
				foreach (GameObject g in Engine.sceneObjects)
					if (!g.destroyed && g.tag == "MainCamera" && g.activeInHierarchy)
					{
						Camera c = g.GetComponent<Camera>();
						if (c != null)
							return c;
					}
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		float _spotAngle = 30f;

		public float spotAngle { get { return _spotAngle; } set { _spotAngle = value; } }
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight,
		MiddleLeft, MiddleCenter, MiddleRight,
		LowerLeft, LowerCenter, LowerRight
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle()
		{
			normal = new GUIStyleState { textColor = Color.white };
		}

		/// <summary>
		/// Unity copies the whole style; this copies only alignment, font size and the normal text
		/// color.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			normal = new GUIStyleState { textColor = other != null ? other.normal.textColor : Color.white };
			if (other != null)
			{
				alignment = other.alignment;
				fontSize = other.fontSize;
			}
		}

		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; }
	}

	public class GUISkin : Object
	{
		GUIStyle _label = new GUIStyle();

		public GUIStyle label { get { return _label; } set { _label = value; } }
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin { name = "DefaultSkin" };
		static GUISkin _skin;

		internal static readonly List<string> labels = new List<string>();

		// Setting null gives back the default skin, as Unity does.
		public static GUISkin skin
		{
			get { return _skin ?? defaultSkin; }
			set { _skin = value; }
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(text ?? "");
		}
	}
}
