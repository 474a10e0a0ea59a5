/*
 * Drives a pooled pedestrian that can be bombed. Once per activation it picks a random animation
 * and one of four views, and resizes its box collider to suit the view. The first bomb hit scores
 * one point and starts the death animation. Its animator is disabled during game over, and past x
 * = -4 it resets its flags and deactivates, so the next activation picks again.
 */
using UnityEngine;

public class Man : MonoBehaviour
{
    public GameObject man;
    private Animator anim;
    private Rigidbody2D rb2d;
    private BoxCollider2D bc2d;

    private bool isDead = false;
    private bool isChoosed = false;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
        bc2d = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isChoosed)
        {
            chooseAnim();
            isChoosed = true;
        }

        if (GameControl.instance.gameOver)
        {
            anim.enabled = false;
        }
        else
        {
            anim.enabled = true;
        }

        if (rb2d.position.x < -4)
        {
            isDead = false;
            isChoosed = false;
            anim.SetBool("isDead", false);
            man.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // isDead keeps further bombs from scoring the same pedestrian again before it resets.
        if (other.GetComponent<Bomb>() != null && !isDead)
        {
            GameControl.instance.BirdScored();

            isDead = true;
            anim.SetBool("isDead", true);
        }
    }


    private void chooseAnim()
    {
        int animChoice = Random.Range(0, 4); //0-3
        int view = Random.Range(0, 4); //0-3

        anim.SetInteger("view", view);
        anim.SetInteger("chooseAnim", animChoice);

        // Views 0 and 1 share one collider shape and views 2 and 3 another; each value of
        // Random.Range(0, 4) falls into exactly one of the two branches.
        if (view == 0 || view == 1)
        {
            bc2d.offset = new Vector2(0.008734107f, 0.01938635f);
            bc2d.size = new Vector2(0.163499f, 0.5506536f);
        }
        if (view == 2 || view == 3)
        {
            bc2d.offset = new Vector2(0.01951852f, 0.01309544f);
            bc2d.size = new Vector2(0.1203613f, 0.5380718f);
        }
    }


}
