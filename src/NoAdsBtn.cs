/*
 * Each frame finds the NoAds object and hides btn once its flag is set.
 */
using UnityEngine;

public class NoAdsBtn : MonoBehaviour
{
    public GameObject btn;
    NoAds noAds;

    void Update()
    {
        noAds = GameObject.Find("NoAds").GetComponent<NoAds>();

        if (noAds.isNoAds())
        {
            btn.SetActive(false);
        }
    }
}
