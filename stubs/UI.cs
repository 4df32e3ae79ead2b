// Stand-in for the Unity engine's UI components (UnityEngine.UI), not the engine: they hold what
// the scripts set; their objects get a RectTransform, as in the engine.
namespace UnityEngine.UI
{
	public class Text : UnityEngine.MonoBehaviour
	{
		public virtual string text { get; set; } = "";
	}

	public class Image : UnityEngine.MonoBehaviour
	{
		public UnityEngine.Sprite sprite { get; set; }
	}

	public class Button : UnityEngine.MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}
}
