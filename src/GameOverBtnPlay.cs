/*
 * Restarts the run from the game-over screen: asks the WatchVideo object found by name to show an
 * interstitial, then reloads the active scene by its build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverBtnPlay : MonoBehaviour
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
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
