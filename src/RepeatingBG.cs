/*
 * Chains background segments. When the current segment's x passes -8, it picks city two times in
 * three and park otherwise. It then moves whichever of that pair has the smaller x to sit right
 * after the current segment and makes that one current.
 */
using UnityEngine;

public class RepeatingBG : MonoBehaviour
{
    public GameObject city1;
    public GameObject city2;
    public GameObject park1;
    public GameObject park2;

    private GameObject now;
    private float nowLength;

    // Use this for initialization
    void Start()
    {
        now = city1;
        // nowLength is the current segment's length in the spacing formula: 32 for city segments,
        // 33.47 for park segments.
        nowLength = 32;
    }

    // Update is called once per frame
    void Update()
    {
        if (now.transform.position.x < -8)
        {
            if(chooseBack())
            {
                if(city1.transform.position.x < city2.transform.position.x)
                {
                    // The new position is now.x + now's length / 2 + the new length / 2. After a
                    // city, a city lands 16 + 16 = 32 to the right and a park lands 16 + 16.735 =
                    // 32.735.
                    city1.transform.position = new Vector2(now.transform.position.x + (nowLength / 2 + 16), 0);
                    now = city1;
                    nowLength = 32;
                }
                else
                {
                    city2.transform.position = new Vector2(now.transform.position.x + (nowLength / 2 + 16), 0);
                    now = city2;
                    nowLength = 32;
                }
            }
            else
            {
                if (park1.transform.position.x < park2.transform.position.x)
                {
                    park1.transform.position = new Vector2(now.transform.position.x + (nowLength / 2 + 16.735f), 0);
                    now = park1;
                    nowLength = 33.47f;
                }
                else
                {
                    park2.transform.position = new Vector2(now.transform.position.x + (nowLength / 2 + 16.735f), 0);
                    now = park2;
                    nowLength = 33.47f;
                }
            }
            
        }
    }

    public bool chooseBack()
    {
        // Random.Range(0, 3) returns 0, 1 or 2, so only 0 gives false (park).
        int rand = Random.Range(0, 3);
        if (rand == 0)
        {
            return false;
        }
        return true;
    }
}
