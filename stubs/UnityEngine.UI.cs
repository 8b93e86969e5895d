// Stand-in for Unity's UI text (UnityEngine.UI.Text): it only holds the string it would draw.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
