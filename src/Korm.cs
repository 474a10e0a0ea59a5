/*
 * Moves falling food with the same launch and ground rules as the stone: the first Update after
 * activation throws it with GameControl's stored throw velocity, x mirrored and offset by scroll
 * plus walk speed. Below y = -1.5 it slides at scroll speed, or stops during game over. Touching
 * the bird, or passing x = -4, deactivates it and clears isDroped so it is thrown again when
 * reactivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class Korm : MonoBehaviour
{
    public GameObject korm;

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

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Golub>() != null)
        {
            // The bird's own trigger handler adds the energy; this side only removes the food.
            korm.SetActive(false);
            isDroped = false;
        }
    }

    private void DropVel()
    {
        rb2d.gravityScale = 0.35f;
        Vector2 speedThrow = GameControl.instance.getSpeedThrow();
        speedThrow.x *= -1f;
        // With a stored throw of (0.8, 3.0), scroll -2 and walk -0.5, x velocity becomes -0.8 - 2
        // - 0.5 = -3.3.
        speedThrow.x += GameControl.instance.scrollSpeed + GameControl.instance.walkSpeed;

        rb2d.velocity = speedThrow;
    }

    void Checks()
    {
        CheckGround();
        CheckStop();
        if (rb2d.position.x < -4)
        {
            korm.SetActive(false);
            isDroped = false;

        }
    }

    void CheckStop()
    {
        if (GameControl.instance.gameOver)
        {
            if (rb2d.position.y > -1.5f && !isGameOverDoingDone)
            {
                rb2d.velocity = new Vector2(rb2d.velocity.x - GameControl.instance.scrollSpeed - GameControl.instance.walkSpeed, rb2d.velocity.y);
                isGameOverDoingDone = true;
            }
        }
    }

    /// <summary>
    /// Runs before Checks, so a grounded piece gets scroll speed, or zero during game over, before
    /// CheckGround clears its vertical speed and gravity.
    /// </summary>
    void SetGroundVel()
    {
        if (rb2d.position.y < -1.5f)
        {
            if (!GameControl.instance.gameOver)
            {
                rb2d.velocity = new Vector2(GameControl.instance.scrollSpeed, 0f);
            }
            if (GameControl.instance.gameOver)
            {
                rb2d.velocity = Vector2.zero;
            }
        }
    }

    void CheckGround()
    {
        if (rb2d.position.y < -1.5f)
        {
            rb2d.gravityScale = 0f;
            rb2d.velocity = new Vector2(rb2d.velocity.x, 0f);
        }
    }
}
