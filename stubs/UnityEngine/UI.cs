// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.EventSystems): plain; UI components keep what is set on them, nothing is drawn.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}

	public abstract class BaseInputModule : UIBehaviour
	{
	}

	public abstract class PointerInputModule : BaseInputModule
	{
	}

	public class TouchInputModule : PointerInputModule
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		/// <summary>
		/// Kept as set, unlike Unity's Image, which clamps fillAmount to 0..1.
		/// </summary>
		public float fillAmount { get; set; } = 1f;

		/// <summary>Sizes the rect to the sprite's pixel size.</summary>
		public virtual void SetNativeSize()
		{
			if ((object)sprite != null)
			{
				rectTransform.sizeDelta = sprite.rect.size;
			}
		}
	}

	public class Text : MaskableGraphic
	{
		public virtual string text { get; set; } = "";
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
	}

	public class Shadow : BaseMeshEffect
	{
	}

	public class Outline : Shadow
	{
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }
		public bool vertical { get; set; } = true;
	}
}
