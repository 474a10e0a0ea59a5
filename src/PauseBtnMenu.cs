/*
 * From the pause screen, asks the WatchVideo object found by name to show an interstitial, then
 * loads the scene named menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseBtnMenu : MonoBehaviour
{
    public Button m_YourButton;
    private WatchVideo watchVideo;

    void Start()
    {
        Button btn = m_YourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        watchVideo = GameObject.Find("WatchVideo").GetComponent<WatchVideo>();
    }

    void TaskOnClick()
    {
        watchVideo.ShowInterstitial();
        Application.LoadLevel("menu");
    }
}
