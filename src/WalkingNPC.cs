/*
 * Moves a pedestrian at walk plus scroll speed and stops it during game over. Otherwise it wakes a
 * sleeping rigidbody and restores that speed whenever its x velocity is exactly zero, as happens
 * once game over ends.
 */
using UnityEngine;

public class WalkingNPC : MonoBehaviour
{

    private Rigidbody2D rb2d;

    // Use this for initialization
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(GameControl.instance.walkSpeed + GameControl.instance.scrollSpeed, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.gameOver)
        {
            rb2d.velocity = Vector2.zero;
        }
        else
        {
            if(rb2d.IsSleeping())
            {
                rb2d.WakeUp();
            }

            if(rb2d.velocity.x == 0)
            {
                rb2d.velocity = new Vector2(GameControl.instance.walkSpeed + GameControl.instance.scrollSpeed, 0f);
            }
        }
    }

}
