// Stand-in for the engine's UI controls (UnityEngine.UI): only what the menus set.
namespace UnityEngine.UI {
	public class Button : Component {
		public bool interactable = true;
	}

	public class Slider : Component {
		public float value;
	}
}
