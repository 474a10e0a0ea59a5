/*
 * Shows the saved "score" preference at Start, or 0 if unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaxScore : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = "Best Score: " + PlayerPrefs.GetInt("score").ToString();
    }
}
