/*
 * Moves a rigidbody horizontally at GameControl's scroll speed, set at start and reapplied every
 * frame. It holds the rigidbody still while gameOver is set, so it resumes after a bought life.
 */
using UnityEngine;

public class ScrollingObject : MonoBehaviour
{

    private Rigidbody2D rb2d;

    // Use this for initialization
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(GameControl.instance.scrollSpeed, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if(GameControl.instance.gameOver)
        {
            rb2d.velocity = Vector2.zero;
        }
        else
        {
            rb2d.velocity = new Vector2(GameControl.instance.scrollSpeed, 0f);
        }
    }

}
