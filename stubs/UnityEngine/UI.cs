// Stand-in for Unity's UI, not Unity: the text of a Text and a Button to hold; nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
	}
}
