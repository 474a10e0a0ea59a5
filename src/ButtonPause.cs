/*
 * Adds a click listener to the assigned button that sets GameControl's pause flag, but only while
 * the game is neither over nor already paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPause : MonoBehaviour
{
     public Button m_YourButton;


    // Start is called before the first frame update
    void Start()
    {
        Button btn = m_YourButton.GetComponent<Button> ();
		btn.onClick.AddListener (TaskOnClick);
    }

     void TaskOnClick()
     {
         if (!GameControl.instance.gameOver && !GameControl.instance.isPause)
         {
             GameControl.instance.isPause = true;
         }
     }
}
