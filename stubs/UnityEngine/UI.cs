// Stand-in for the Unity engine: UI components (UnityEngine.UI) holding their values; nothing is drawn.

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		internal Color colorValue = Color.white;
		internal Material materialValue;

		public Color color { get { return colorValue; } set { colorValue = value; } }

		public Material material
		{
			get
			{
				// Unlike Unity, which returns a shared default material when none is set, this
				// stub creates and keeps one per graphic.
				if ((object)materialValue == null) materialValue = new Material();
				return materialValue;
			}
			set { materialValue = value; }
		}
	}

	public class Text : Graphic
	{
		internal string textValue = "";

		public string text { get { return textValue; } set { textValue = value ?? ""; } }
	}

	public class Image : Graphic
	{
		internal Sprite spriteValue;

		public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
	}

	public class Selectable : MonoBehaviour { }

	public class Button : Selectable { }

	public class InputField : Selectable
	{
		internal string textValue = "";

		public string text { get { return textValue; } set { textValue = value ?? ""; } }
	}

	public class ScrollRect : MonoBehaviour
	{
		internal Vector2 position = Vector2.zero;

		public Vector2 normalizedPosition { get { return position; } set { position = value; } }
	}
}
