/*
 * Horizontal snapping carousel. Dragging moves the content directly and clamps it to the viewport.
 * Releasing predicts where a fling would land from the last drag delta, picks the child nearest
 * that point as the target, and reports it through OnSnapItem. While no drag is under way,
 * LateUpdate eases the content so the target moves toward the viewport's position; enabling resets
 * the target to the first child.
 */
using UnityEngine.Events;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

[System.Serializable]
public class SnapScrollRectEvent : UnityEvent<RectTransform>
{

}
public class SnapScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField] private RectTransform content;
    [SerializeField] private RectTransform viewport;
    public SnapScrollRectEvent OnSnapItem;

    private RectTransform targetItem;

    private bool needCorrect;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Content needs at least one child; indexing an empty list here throws.
        targetItem = GetListElements()[0];
        OnSnapItem.Invoke(targetItem);
        needCorrect = true;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Easing pauses during a drag so it does not pull against the pointer.
        needCorrect = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        MoveContentDeltaWithBound(eventData.delta.x);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        needCorrect = true;
        // The last frame's delta becomes a speed: 10 px in a 0.02 s frame gives 0.5 * 10 / 0.02 =
        // 250, and the lookup point moves 250 to the left, so dragging right favors items on the
        // left.
        float velocity = 0.5f * eventData.delta.x / Time.unscaledDeltaTime;
        var centerPos = GetCenterLocalPos();
        centerPos.x -= velocity;
        targetItem = GetItemNearest(centerPos);
        OnSnapItem.Invoke(targetItem);
    }

    RectTransform GetItemNearest(Vector2 pos)
    {
        var elements = GetListElements();
        var target = elements[0];
        foreach (var element in elements)
        {
            // Only a strictly closer child replaces the target, so on a tie the earlier child
            // stays.
            if (Vector2.Distance(target.localPosition, pos) > Vector2.Distance(element.localPosition, pos))
            {
                target = element;
            }
        }
        return target;
    }

    void LateUpdate()
    {
        if (needCorrect && targetItem != null)
        {
            UpdateSnapToItem(targetItem);
        }
    }

    private void UpdateSnapToItem(RectTransform targetItem)
    {
        // The target x puts the item's position on the viewport's; Lerp by 5 * deltaTime closes
        // about 8% of the gap per frame at 60 fps, approaching the target without a final snap.
        float contentX = content.position.x - targetItem.position.x + viewport.position.x;
        contentX = Mathf.Lerp(content.position.x, contentX, 5f * Time.deltaTime);
        content.position = new Vector3(contentX, content.position.y, content.position.z);
    }


    Vector2 GetCenterLocalPos()
    {
        return content.InverseTransformPoint(viewport.transform.position);
    }

    List<RectTransform> GetListElements()
    {
        List<RectTransform> elements = new List<RectTransform>();
        var childCount = content.childCount;
        for (int i = 0; i < childCount; i++)
        {
            elements.Add(content.GetChild(i).GetComponent<RectTransform>());
        }
        return elements;
    }

    /// <summary>
    /// Content narrower than the viewport is centered; otherwise a gap at either edge is closed.
    /// </summary>
    private void CheckBounds()
    {
        // Positive when the content's left edge sits to the right of its left anchor, leaving a
        // gap.
        float distanceOutLeft = content.offsetMin.x;
        // Positive when offsetMax.x is less than the viewport width, which is taken as an
        // uncovered gap at the right.
        float distanceOutRight = -content.offsetMax.x + viewport.rect.width;
        float contentWidth = content.rect.width;
        float viewportWidth = viewport.rect.width;

        if (contentWidth < viewportWidth)
        {
            MoveContentToCenter();
        }
        else if (distanceOutLeft > 0)
        {
            MoveContentDelta(-distanceOutLeft);
        }
        else if (distanceOutRight > 0)
        {
            MoveContentDelta(distanceOutRight);
        }

    }

    private void MoveContentToCenter()
    {
        var center = content.rect.center;

        MoveContentDelta(center.x);
    }

    private void MoveContentDelta(float delta)
    {
        content.anchoredPosition += new Vector2(delta, 0);
    }

    private void MoveContentDeltaWithBound(float delta)
    {
        content.anchoredPosition += new Vector2(delta, 0);
        // Bounds are corrected after every drag step, and at most one of the three corrections
        // applies per call.
        CheckBounds();
    }
}
