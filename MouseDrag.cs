using UnityEngine;

public class MouseDrag : MonoBehaviour {

    public bool lodr;

    // Dragging the slide cocks the gun
    void OnMouseDrag()
    {
        lodr = true;
    }
}
