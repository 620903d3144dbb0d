/*
 * One flag tells a tap from a drag: it is cleared on each press, set when a drag begins and read
 * on release. Each drag event is passed on to the nearest ScrollRect above, so dragging a cell
 * still scrolls the list.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// A scroll grid's cell: a tap (pointer down and up without a drag) raises onClick; drags go on to the ScrollRect around it.
public class ScrollRectDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Action onClick;

    private bool mDragging;

    public void OnPointerDown(PointerEventData eventData)
    {
        // The flag is reset on every press, so a drag in the previous gesture doesn't swallow this
        // tap.
        mDragging = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!mDragging && onClick != null)
        {
            onClick();
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        mDragging = true;
        // The ScrollRect is looked up on every drag event rather than cached. With no ScrollRect
        // above, the drag is simply ignored.
        ScrollRect scrollRect = GetComponentInParent<ScrollRect>();
        if (scrollRect != null)
        {
            scrollRect.OnBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        ScrollRect scrollRect = GetComponentInParent<ScrollRect>();
        if (scrollRect != null)
        {
            scrollRect.OnDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ScrollRect scrollRect = GetComponentInParent<ScrollRect>();
        if (scrollRect != null)
        {
            scrollRect.OnEndDrag(eventData);
        }
    }
}
