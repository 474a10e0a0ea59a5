/*
 * Buys an extra life with gold when the continue button is clicked. If gold covers GameControl's
 * payForLife, the price is spent and saved, the price doubles and the bird is recovered. Otherwise
 * the watch-video panel is shown and pressed stays set, so Update retries the purchase every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverBtnContinue : MonoBehaviour
{
    public Button m_YourButton;
    public GameObject watchVideo;
    private Money money;

    bool pressed;

    void Start()
    {
        Button btn = m_YourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        money = GameObject.Find("Money").GetComponent<Money>();
    }

    /// <summary>
    /// While pressed is set, the purchase is retried every frame until there is enough gold; a bought
    /// life clears it.
    /// </summary>
    private void Update()
    {
        if(pressed)
        {
            // The panel is hidden first and shown again in the same frame only while gold is still
            // short.
            watchVideo.SetActive(false);
            if (money.gold - GameControl.instance.payForLife >= 0)
            {
                money.gold -= GameControl.instance.payForLife;
                money.Save();
                // Price doubles per bought life: a starting price of 1 becomes 2, then 4.
                GameControl.instance.payForLife *= 2;
                GameControl.instance.BirdRecovered();
                pressed = false;
            }
            else
            {
                watchVideo.SetActive(true);
            }
        }
    }

    void TaskOnClick()
    {
        pressed = true;
        if (money.gold - GameControl.instance.payForLife >= 0)
        {
            money.gold -= GameControl.instance.payForLife;
            money.Save();
            GameControl.instance.payForLife *= 2;
            GameControl.instance.BirdRecovered();
            pressed = false;
        }
        else
        {
            watchVideo.SetActive(true);
        }

    }
}
