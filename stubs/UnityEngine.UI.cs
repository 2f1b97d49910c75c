// Stand-in for the engine's UI package (namespace UnityEngine.UI): the text, image and button
// components that the scripts read and write. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
	}
}
