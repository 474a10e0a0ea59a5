/*
 * Drives a pooled pedestrian that throws a stone. Once per activation it picks a throw velocity
 * and a random animation. It drops its stone once its x falls below the distance computed from
 * that velocity while still above zero. A bomb hit scores two points once per activation. Moving
 * past x = -4 resets its flags and deactivates it, so the next activation picks again.
 */
using UnityEngine;

public class Child : MonoBehaviour
{
    public GameObject kamenPref;
    public GameObject child;

    private Rigidbody2D rb2d;
    private Animator anim;

    private GameObject kamen;

    private bool isDead = false;
    private bool isDrop = false;
    private bool isChoosed = false;
    private Vector2 dropValue;

    // Use this for initialization
    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // One stone is created per thrower at start and reused; Drop only moves and reactivates
        // it.
        kamen = Instantiate(kamenPref, rb2d.position, Quaternion.identity);
    }

    // Update is called once per frame
    private void Update()
    {
        if (!isChoosed)
        {
            // getRandThrowVel also stores the vector in GameControl, which the stone reads when it
            // activates; Drop stores this pick again, so it decides the launch.
            dropValue = GameControl.instance.getRandThrowVel();
            chooseAnim();
            isChoosed = true;
        }

        // With a pick of (1.0, 3.5) the threshold is 1.0 * 3.5 / 1.75 = 2, so the drop fires once
        // x is between 0 and 2; isDrop limits it to one drop per activation.
        if (rb2d.position.x < GameControl.instance.getDistanseForThrow(dropValue) && !isDrop)
        {
            if (rb2d.position.x > 0)
            {
                isDrop = true;
                Drop();
            }
        }

        if (GameControl.instance.gameOver)
        {
            anim.enabled = false;
        }
        else
        {
            anim.enabled = true;
        }

        // The flags survive deactivation, so clearing them here lets the next activation choose
        // again and be scored again.
        if (rb2d.position.x < -4)
        {
            isDead = false;
            isDrop = false;
            isChoosed = false;
            anim.SetBool("isDead", false);
            child.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Bomb>() != null && !isDead)
        {
            GameControl.instance.BirdDoubleScored();

            isDead = true;
            anim.SetBool("isDead", true);
        }
    }


    public void Drop()
    {
        GameControl.instance.saveSpeedThrow(dropValue);
        kamen.transform.position = rb2d.position;
        kamen.SetActive(true);
        anim.SetTrigger("drop");
    }

    private void chooseAnim()
    {
        int animChoice = Random.Range(0, 4); //0-3
        int view = Random.Range(0, 2); //0-1

        anim.SetInteger("view", view);
        anim.SetInteger("chooseAnim", animChoice);
    }
}
