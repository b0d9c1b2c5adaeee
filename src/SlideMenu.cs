/*
 * Expands or collapses a panel's height toward a target, moving at most speed units per frame in
 * LateUpdate; Show, Hide and Switch only set which target applies.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SlideMenu : UIBehaviour
{
	[SerializeField] private RectTransform rectTransform;
	[SerializeField] private float height;
	[SerializeField] private float speed;
	private bool showing;

	protected override void OnDisable()
	{
		// Disabling collapses the panel at once, so it starts closed when enabled again.
		HideImediately();
	}

	private void HideImediately()
	{
		Hide();
		rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0);
	}

	public void Hide()
	{
		showing = false;
	}

	public void Show()
	{
		showing = true;
	}

	public void Switch()
	{
		if (showing)
		{
			Hide();
		}
		else
		{
			Show();
		}
	}

	private void LateUpdate()
	{
		if (showing)
		{
			if (rectTransform.rect.height != height)
			{
				UpdateShow();
			}
		}
		if (!showing)
		{
			if (rectTransform.rect.height != 0)
			{
				UpdateHide();
			}
		}
	}

	private void UpdateShow()
	{
		// The remaining gap is capped at speed per frame, not scaled by time: with height 300 and
		// speed 50, a panel at 280 takes the last 20 in one step and stops, while from 0 it grows
		// by 50 each frame.
		var next = height - rectTransform.rect.height;
		if (Mathf.Abs(next) > speed)
		{
			next = Mathf.Sign(next) * speed;
		}
		rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rectTransform.rect.height + next);
	}

	private void UpdateHide()
	{
		var next = -rectTransform.rect.height;
		if (Mathf.Abs(next) > speed)
		{
			next = Mathf.Sign(next) * speed;
		}
		rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rectTransform.rect.height + next);
	}
}
