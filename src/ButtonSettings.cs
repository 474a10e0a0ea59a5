/*
 * Swaps the button's sprite while it is pressed and, on a completed click, hides the buttons
 * object and shows the settings panel in its place.
 */
using UnityEngine;

public class ButtonSettings : MonoBehaviour {

    public Sprite layerUnpressed;
    public Sprite layerPressed;
    public GameObject buttons;
    public GameObject settingsPanel;

    void OnMouseDown () {
        GetComponent<SpriteRenderer>().sprite = layerPressed;
    }

    void OnMouseUp () {
        GetComponent<SpriteRenderer>().sprite = layerUnpressed;
    }

    void OnMouseUpAsButton () {
        // Restores the unpressed sprite before the settings panel opens.
        GetComponent<SpriteRenderer>().sprite = layerUnpressed;
        OpenSettings();
    }

    void OpenSettings () {
        buttons.SetActive(false);
        settingsPanel.SetActive(true);
    }
}
