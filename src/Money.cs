/*
 * Loads gold and silver from PlayerPrefs at Start; changed values persist only when Save is
 * called.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    public int gold;
    public int silver;

    void Start()
    {
        gold = PlayerPrefs.GetInt("gold");
        silver = PlayerPrefs.GetInt("silver");
    }
    
    public void Save()
    {
        PlayerPrefs.SetInt("gold", gold);
        PlayerPrefs.SetInt("silver", silver);
    }
}
