/*
 * Holds the no-ads flag, loaded from the "noads" preference in Awake so others can query it by
 * Start; noAdsBuyed sets and saves it.
 */
using UnityEngine;

public class NoAds : MonoBehaviour
{
    bool noAds;

    void Awake()
    {
        int num = PlayerPrefs.GetInt("noads");
        if(num == 0)
        {
            noAds = false;
        }
        else
        {
            noAds = true;
        }
    }

    public void noAdsBuyed()
    {
        noAds = true;
        PlayerPrefs.SetInt("noads", 1);
    }

    public bool isNoAds()
    {
        return noAds;
    }
}
