// Stand-in for Unity's UI package (UnityEngine.UI): the components that the game's scripts use,
// holding their values for the host to show.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text="";
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
		/// <summary>The Image on the button's own object.</summary>
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class InputField : Component {
		public string text="";
	}
}
