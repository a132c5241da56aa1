// Stand-in for Unity's UI, TextMeshPro and post-processing components: data that the scripts set and read.
using UnityEngine;

namespace UnityEngine.UI
{
	public class CanvasRenderer : Component
	{
		float alpha = 1f;
		public void SetAlpha(float alpha) => this.alpha = alpha;
		public float GetAlpha() => alpha;
	}

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public float fillAmount = 1f;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		/// <summary>
		/// Stored as given: Unity's Slider clamps value to its range and raises onValueChanged,
		/// this field does neither.
		/// </summary>
		public float value;
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine.PostProcessing
{
	public class PostProcessingBehaviour : MonoBehaviour { }
}

namespace TMPro
{
	public class TMP_Text : UnityEngine.UI.Graphic
	{
		public string text = "";
	}

	public class TextMeshProUGUI : TMP_Text { }
}
