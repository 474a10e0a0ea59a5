using UnityEngine;

public class Subjects : MonoBehaviour
{
    /// <summary>
    /// True when skin id is owned: skin 0 from the start, any other once "skin" + id is stored as 1.
    /// </summary>
    public bool ChooseButton(int id)
    {
        return id == 0 || PlayerPrefs.GetInt("skin" + id.ToString()) == 1;
    }
}
