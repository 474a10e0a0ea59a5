/*
 * Registers a click handler that asks WorkWithObj to rotate the shop away and bring the menu back;
 * both transitions then advance frame by frame in WorkWithObj's Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopBackBtn : MonoBehaviour
{
    public Button m_YourButton;
    WorkWithObj workWithObj;
    Button btn;

    void Start()
    {
        btn = m_YourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        workWithObj = GameObject.Find("WorkWithObj").GetComponent<WorkWithObj>();
    }

    void TaskOnClick()
    {
        workWithObj.callClearShop();
        workWithObj.callSetMenuUI();
    }
}
