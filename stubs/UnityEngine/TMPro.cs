// Stand-in for TextMesh Pro (not TextMesh Pro): a text component that keeps what it is given; nothing is drawn.
using UnityEngine;

namespace TMPro
{
	public class TextMeshProFont : Object
	{
	}

	public class TextMeshPro : MonoBehaviour
	{
		string _text = "";
		Color _color = Color.white;
		float _fontSize = 36f;
		TextMeshProFont _font;

		public string text { get { return _text; } set { _text = value; } }
		public Color color { get { return _color; } set { _color = value; } }
		public float fontSize { get { return _fontSize; } set { _fontSize = value; } }
		public TextMeshProFont font { get { return _font; } set { _font = value; } }
	}
}
