/*
 * Copies the Money object's gold count into text every frame, so changes show at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumCoinsG : MonoBehaviour
{
    public Text text;
    Money money;

    void Start()
    {
        money = GameObject.Find("Money").GetComponent<Money>();
    }

    void Update()
    {
        text.text = money.gold.ToString();
    }
}
