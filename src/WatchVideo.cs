using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVideo : MonoBehaviour
{
    NoAds noAds;

    void Start()
    {
        noAds = GameObject.Find("NoAds").GetComponent<NoAds>();
    }

    /// <summary>
    /// Shown on leaving a game; nothing once no ads is bought.
    /// </summary>
    public void ShowInterstitial()
    {
        if (!noAds.isNoAds())
        {
            Advertisement.Show("video");
        }
    }
}
