/*
 * Corpse physics. The static UpdateVel stores a velocity and a flag, and the next Update applies
 * that velocity once to the rigidbody. Below y = -1.5 the body is put to sleep.
 */
using UnityEngine;
using UnityEngine.UI;

public class GolubDied : MonoBehaviour
{

    private Rigidbody2D rb2d;

    private static bool die = false;

    private static Vector2 velGolub;


    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (rb2d.position.y < -1.5f)
        {
            rb2d.Sleep();
        }

        if(die)
        {
            rb2d.velocity = velGolub;
            die = false;
        }
            
    }

    public static void UpdateVel(Vector2 velG)
    {
        velGolub = velG;
        die = true;
    }
}
