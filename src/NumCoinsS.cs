/*
 * Copies the Money object's silver count into text every frame, so changes show at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumCoinsS : MonoBehaviour
{
    public Text text;
    Money money;

    void Start()
    {
        money = GameObject.Find("Money").GetComponent<Money>();
    }

    void Update()
    {
        text.text = money.silver.ToString();
    }
}
