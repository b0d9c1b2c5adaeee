// Stand-in for Unity's UI (RectTransform, UIBehaviour, Text, Image, RawImage, HorizontalLayoutGroup, pointer events,
// UnityEvent): not Unity. One simple layout: a rect's size comes from its anchors in the parent rect plus sizeDelta, and
// its pivot sits at anchoredPosition from the anchors' reference point.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition, sizeDelta;

		Vector2 AnchorSpan { get { return Vector2.Scale(parent is RectTransform p ? p.rect.size : Vector2.zero, anchorMax - anchorMin); } }

		public Rect rect
		{
			get
			{
				var size = AnchorSpan + sizeDelta;
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}

		Vector2 Reference
		{
			get
			{
				if (!(parent is RectTransform p)) return Vector2.zero;
				var r = p.rect;
				var at = new Vector2(anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x, anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y);
				return r.min + Vector2.Scale(r.size, at);
			}
		}

		public override Vector3 localPosition
		{
			get { return Reference + anchoredPosition; }
			set { anchoredPosition = (Vector2)value - Reference; }
		}

		public Vector2 offsetMin { get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); } }
		public Vector2 offsetMax { get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); } }

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal) sizeDelta.x = size - AnchorSpan.x;
			else sizeDelta.y = size - AnchorSpan.y;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void OnEnable() { }
		protected virtual void OnDisable() { }
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class PointerEventData
	{
		public Vector2 delta;
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (var call in listeners.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic { public Sprite sprite; }
	public class RawImage : Graphic { public Rect uvRect = new Rect(0, 0, 1, 1); }
	public class Text : Graphic { public string text = ""; }

	/// <summary>Lays its children out in a row, spacing apart between padding at both ends, and fits its width to them.</summary>
	public class HorizontalLayoutGroup : UIBehaviour
	{
		public float spacing, padding;

		/// <summary>
		/// Each child is centred in a slot spacing wide with its own width ignored, and the group
		/// resizes itself; Unity's HorizontalLayoutGroup places children by their layout sizes with
		/// spacing between them, takes padding as a RectOffset and does not resize its own rect.
		/// </summary>
		void LateUpdate()
		{
			var content = (RectTransform)transform;
			for (int i = 0; i < content.childCount; i++)
				((RectTransform)content.GetChild(i)).anchoredPosition = new Vector2(padding + spacing * (i + 0.5f), 0);
			content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2 * padding + spacing * content.childCount);
		}
	}
}
