/*
 * Swaps this button's sprite while it is pressed; a completed click sets a flag that makes each
 * frame ask WorkWithObj to clear the menu UI and set the game UI.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {

    public Sprite layerUnpressed;
    public Sprite layerPressed;


    WorkWithObj workWithObj;
    bool isGameStarted = false;
    WatchBanner watchBanner;
    void Start () {
        workWithObj = GameObject.Find("WorkWithObj").GetComponent<WorkWithObj>();
        watchBanner = GameObject.Find("WatchBanner").GetComponent<WatchBanner>();
	}
	
	void OnMouseDown () {
        GetComponent<SpriteRenderer>().sprite = layerPressed;
    }
    void OnMouseUp () {
        GetComponent<SpriteRenderer>().sprite = layerUnpressed;
    }

    void OnMouseUpAsButton () {
        isGameStarted = true;

    }

    void Update () {
        if (isGameStarted == true) {
            workWithObj.callClearMenuUI();
            workWithObj.callSetGameUI();
        }
        // This check runs every frame whether or not the flag is set; once both report ready, it
        // resets the flag, hides the banner and loads the main scene.
        if (workWithObj.readyClearMenuUI() == true && workWithObj.readySetGameUI() == true)
        {
            isGameStarted = false;
            watchBanner.HideBanner();
            Application.LoadLevel("main");
        }
    }
}
