/*
 * Clears GameControl's pause flag on click; GameControl's Update then hides the overlay and
 * restores the time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseBtnContinue : MonoBehaviour
{
    public Button m_YourButton;

    void Start()
    {
        Button btn = m_YourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);

    }

    void TaskOnClick()
    {
        GameControl.instance.isPause = false;
    }
}
