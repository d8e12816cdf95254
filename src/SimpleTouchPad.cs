using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A touch panel: the direction of a drag from where the pointer went down, zero once it is released.
/// </summary>
public class SimpleTouchPad : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    private Vector2 origin;
    private Vector2 direction;

    public void OnPointerDown(PointerEventData data)
    {
        origin = data.position;
    }

    public void OnDrag(PointerEventData data)
    {
        direction = (data.position - origin).normalized;
    }

    public void OnPointerUp(PointerEventData data)
    {
        direction = Vector2.zero;
    }

    public Vector2 GetDirection()
    {
        return direction;
    }
}
