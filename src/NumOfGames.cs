/*
 * Counts launches: Awake increments and saves "NumGames", so the first run reads 1; EndTutorial
 * bumps only the in-memory count.
 */
using UnityEngine;

public class NumOfGames : MonoBehaviour
{
    int num;

    void Awake()
    {
        num = PlayerPrefs.GetInt("NumGames");
        num++;
        PlayerPrefs.SetInt("NumGames", num);
    }

    public void EndTutorial()
    {
        num++;
    }

    public int getNum()
    {
        return num;
    }
}
