// Stand-in for Unity's UI (UnityEngine.UI): data holders that keep what the game sets; nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Setting isOn only stores the value in this stub; Unity's Toggle also fires its
	/// onValueChanged event, which this stub lacks, and updates its check graphic.
	/// </summary>
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string m_Text = "";
		public string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Image : MaskableGraphic
	{
		float m_FillAmount = 1f;
		public Sprite sprite { get; set; }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class InputField : Selectable
	{
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		string m_Text = "";
		public string text { get => m_Text; set => m_Text = value ?? ""; }
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
	}

	public class ScrollRect : UIBehaviour
	{
		/// <summary>
		/// The vertical position is only stored, clamped to 0..1, and read back whatever content
		/// holds; Unity's ScrollRect works it out from the content and viewport bounds, and setting
		/// it moves the content.
		/// </summary>
		float m_Vertical = 1f;
		public RectTransform content { get; set; }
		// 0 is the bottom, 1 the top
		public float verticalNormalizedPosition { get => m_Vertical; set => m_Vertical = Mathf.Clamp01(value); }
	}
}
