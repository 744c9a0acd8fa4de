/*
 * Lets a UI element be dragged out of a layout group and always returns it to its own slot when
 * released. On begin it saves the position, inserts an empty placeholder with the same preferred
 * size at the same sibling index so the layout keeps the gap, and reparents the element to the
 * object named "Canvas" so it can move freely. The element needs a CanvasGroup and a
 * LayoutElement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    Vector3 pos;
    GameObject Placeholder;

    public void OnBeginDrag(PointerEventData eventData)
    {
        pos = this.transform.position;
        // With raycasts off, the pointer can reach objects under the dragged element.
        this.GetComponent<CanvasGroup>().blocksRaycasts = false;

        // Avoid losing the space this element occuped in the secuence
        Placeholder = new GameObject();
        Placeholder.transform.SetParent(transform.parent);
        Placeholder.transform.SetSiblingIndex(transform.GetSiblingIndex());

        LayoutElement le = Placeholder.AddComponent<LayoutElement>();
        le.preferredWidth = GetComponent<LayoutElement>().preferredWidth;
        le.preferredHeight = GetComponent<LayoutElement>().preferredHeight;
        le.flexibleWidth = 0;
        le.flexibleHeight = 0;

        this.transform.SetParent(GameObject.Find("Canvas").transform);
    }

    public void OnDrag(PointerEventData eventData)
    {
        this.transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The element goes back to its saved position, parent and sibling index, so a drop never
        // moves it here.
        this.transform.position = pos;
        this.transform.SetParent(Placeholder.transform.parent);
        this.transform.SetSiblingIndex(Placeholder.transform.GetSiblingIndex());
        Destroy(Placeholder);
        Placeholder = null;
        this.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }
}
