/*
 * Moves a thrown stone. On the first Update after activation it launches with GameControl's stored
 * throw velocity under gravity scale 0.35, with x mirrored and offset by scroll plus walk speed.
 * Below y = -1.5 it loses gravity and vertical speed and slides at scroll speed, or stops during
 * game over. On game over while still airborne, its x velocity is reduced once by scroll plus walk
 * speed. Past x = -4 it deactivates and clears isDroped, so the next activation launches again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kamen : MonoBehaviour
{
    public GameObject kamen;

    private Rigidbody2D rb2d;

    private bool isDroped;
    private bool isGameOverDoingDone;
    private float dropValueX;
    private float dropValueY;

    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (!isDroped)
        {
            DropVel();
            isDroped = true;
        }

        SetGroundVel();
        Checks();
    }


    private void DropVel()
    {
        rb2d.gravityScale = 0.35f;
        Vector2 speedThrow = GameControl.instance.getSpeedThrow();
        speedThrow.x *= -1f;
        // With a stored throw of (1.0, 3.0), scroll -2 and walk -0.5, x velocity becomes -1.0 - 2
        // - 0.5 = -3.5.
        speedThrow.x += GameControl.instance.scrollSpeed + GameControl.instance.walkSpeed;

        rb2d.velocity = speedThrow;
    }

    void Checks()
    {
        CheckGround();
        CheckStop();
        if (rb2d.position.x < -4)
        {
            kamen.SetActive(false);
            isDroped = false;
           
        }
    }

    void CheckStop()
    {
        if(GameControl.instance.gameOver)
        {
            if(rb2d.position.y > -1.5f && !isGameOverDoingDone)
            {
                rb2d.velocity = new Vector2(rb2d.velocity.x - GameControl.instance.scrollSpeed - GameControl.instance.walkSpeed, rb2d.velocity.y);
                // The flag is set here and not cleared anywhere in this class, so this adjustment
                // happens at most once per stone.
                isGameOverDoingDone = true;
            }
        }
    }

    void SetGroundVel()
    {
        if(rb2d.position.y < -1.5f)
        {
            if(!GameControl.instance.gameOver)
            {
                rb2d.velocity = new Vector2(GameControl.instance.scrollSpeed, 0f);
            }
            if(GameControl.instance.gameOver)
            {
                rb2d.velocity = Vector2.zero;
            }
        }
    }

    void CheckGround()
    {
        if(rb2d.position.y < -1.5f)
        {
            rb2d.gravityScale = 0f;
            rb2d.velocity = new Vector2(rb2d.velocity.x, 0f);
        }
    }
}
