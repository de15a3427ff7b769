// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): plain components that hold their values; nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color = Color.white;
	}
	public class Image : Component {
		public Sprite sprite;
	}
	public class Toggle : Component {
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }
	public interface IPointerClickHandler {
		void OnPointerClick(PointerEventData eventData);
	}
}
