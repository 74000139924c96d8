/*
 * Forwards presses, drags and scrolls on this object to a draggable camera, which is searched for
 * in the parents at wake when none is assigned. It also turns off this object's box collider once
 * the target panel has fewer than five children.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to an object makes it interact with the specified draggable camera.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Drag Camera")]
[ExecuteInEditMode]
public class DragCamera_GARNEREL : MonoBehaviour
{
    /// <summary>
    /// Draggable camera to control.
    /// </summary>

    public UIDraggableCamera draggableCamera;
    public UIPanel target;

    void Awake()
    {
        if (draggableCamera == null)
        {
            draggableCamera = NGUITools.FindInParents<UIDraggableCamera>(gameObject);
        }
    }

    void Update()
    {
        if (target.transform.GetChildCount() < 5)
        {

            this.transform.GetComponent<BoxCollider>().enabled = false;
        }

    }

    void OnPress(bool isPressed)
    {


        if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
        {
            draggableCamera.Press(isPressed);
        }
    }

    void OnDrag(Vector2 delta)
    {

        


        if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
        {
            // Drag and scroll deltas are reversed and multiplied by ten, so a drag of 2 to the
            // right moves the camera by -20.
            draggableCamera.Drag(-delta*10);
        }
    }

    void OnScroll(float delta)
    {
        if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
        {
            draggableCamera.Scroll(-delta*10);
        }
    }
}
