// Plain stand-in for Unity's UI (UnityEngine.UI), not Unity's code: the fields that src/ reads and
// writes; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f);
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
