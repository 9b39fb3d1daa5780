/*
 * Turns UI pointer input on this object into two callbacks that listeners subscribe to. If no
 * listener is attached, the input is dropped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//观察者模式
public class DragEvent : MonoBehaviour , IPointerDownHandler, IPointerUpHandler, IDragHandler ,IEndDragHandler {

    Vector2 downPosition;
    public System.Action<Vector2> onStickDragEvent;
    public System.Action<Vector2> onPointerDownEvent;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        // Stored so that every later drag is measured from the press point.
        downPosition = eventData.position;
        if (onPointerDownEvent != null)
        {
            onPointerDownEvent(eventData.position);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {

    }
    public void OnDrag(PointerEventData eventData)
    {
        // The offset is from the press, not from the previous drag event, so it grows over the
        // whole drag.
        Vector2 d = eventData.position - downPosition;
        if (onStickDragEvent != null)
        {
            onStickDragEvent(d);
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {

    }
}
