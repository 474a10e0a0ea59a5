/*
 * Starts the game from the shop: a click sets a flag that re-requests the shop-clear and game-UI
 * transitions every frame, and once WorkWithObj reports both finished, the "main" scene is loaded
 * by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopStartBtn : MonoBehaviour
{
    public Button m_YourButton;
    bool isGameStarted = false;
    WorkWithObj workWithObj;



    void Start()
    {
        Button btn = m_YourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        workWithObj = GameObject.Find("WorkWithObj").GetComponent<WorkWithObj>();
    }

    void Update()
    {
        if (isGameStarted == true)
        {
            workWithObj.callClearShop();
            workWithObj.callSetGameUI();
        }
        if (workWithObj.readyClearShop() && workWithObj.readySetGameUI())
        {
            isGameStarted = false;
            Application.LoadLevel("main");
        }
    }

    void TaskOnClick()
    {
        isGameStarted = true;
    }
}
