using UnityEngine;
using UnityEngine.Advertisements;

public class WatchBanner : MonoBehaviour
{
    NoAds noAds;

    /// <summary>
    /// The banner shows in the menu unless no ads is bought.
    /// </summary>
    void Start()
    {
        noAds = GameObject.Find("NoAds").GetComponent<NoAds>();
        if (!noAds.isNoAds())
        {
            Advertisement.Banner.Show("banner");
        }
    }

    public void HideBanner()
    {
        Advertisement.Banner.Hide();
    }
}
