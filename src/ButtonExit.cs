/*
 * Shows the pressed sprite while the mouse is held on this object, restores the unpressed one on
 * release, and quits the application when a click is released over it.
 */
using UnityEngine;

public class ButtonExit : MonoBehaviour
{

    public Sprite layerUnpressed;
    public Sprite layerPressed;

    private void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = layerPressed;
    }

    private void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = layerUnpressed;
    }

    private void OnMouseUpAsButton()
    {
        Application.Quit();
    }
}
