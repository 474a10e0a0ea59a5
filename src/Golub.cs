/*
 * Controls the player's bird. Touches on the right half of the screen flap it below the roof, and
 * touches on the left half drop a pooled bomb at most every 0.25 s at an energy cost. Update
 * copies velocity and position into static fields, runs input and the energy check, and holds a
 * rightward drift while x is negative. It also consumes GameControl's isRelife flag to reset after
 * a bought life. A collision, touching a stone or energy at or below zero swaps the bird for a
 * separate corpse object that inherits its velocity, and reports the death.
 */
using UnityEngine;

public class Golub : MonoBehaviour
{
    public float upForce;
    public float roof;

    public GameObject golub;
    public GameObject golubDiedPref;
    public bool isDead = false;

    public GameObject bombPrefab;
    public int dropEnergy;
    public int eatEnergy;

    /// <summary>
    /// Spawn spot for the pool only; BombDrop places each bomb relative to the bird using the same
    /// offsets.
    /// </summary>
    private Vector2 bombPoolPos = new Vector2(-0.15f, -0.1f);
    private int bombPoolSize = 20;

    private Rigidbody2D rb2d;
    private Animator anim;

    private GameObject golubDied;

    private GameObject[] bombs;
    private int currentBomb;
    public static Vector2 velocity = new Vector2();
    public static Vector2 pos = new Vector2();

    private float time;


    private void Start()
    {
        Initialization();
        JumpFromHouse();

    }

    // Update is called once per frame
    private void Update()
    {
        time += Time.deltaTime;
        velocity = rb2d.velocity;
        pos = rb2d.position;

        Checks();
        FlyAfterHouse();

        // The flag is cleared right after use, so Relife runs once per BirdRecovered call.
        if(GameControl.instance.isRelife)
        {
            Relife();
            GameControl.instance.isRelife = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (!isDead)
        {
            Dying();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.GetComponent<Korm>()!=null)
        {
            // Food raises energy by eatEnergy, capped at energyMax: at 80 of 100 with eatEnergy
            // 30, energy ends at 100.
            GameControl.instance.energy += eatEnergy;
            if(GameControl.instance.energy > GameControl.instance.energyMax)
            {
                GameControl.instance.energy = GameControl.instance.energyMax;
            }
        }
        if(other.GetComponent<Kamen>()!=null)
        {
            Dying();
        }
    }

    private void JumpFromHouse()
    {
        anim.SetTrigger("Flap");
        rb2d.velocity = new Vector2(0f, 1.75f);
    }

    private void FlyAfterHouse()
    {
        // Left of x = 0 the bird drifts right at 0.5; from there on its horizontal velocity is
        // held at 0, so it settles near x = 0 while keeping its vertical motion.
        if (rb2d.position.x < 0)
        {
            rb2d.velocity = new Vector2(0.5f, rb2d.velocity.y);
        }
        else
        {
            rb2d.velocity = new Vector2(0f, rb2d.velocity.y);
        }
    }

    public void Dying()
    {
        isDead = true;
        // The corpse takes the bird's place and receives its velocity through the static
        // UpdateVel, which GolubDied applies on its next Update. Only then is the live bird hidden
        // and game over started.
        golubDied.transform.position = rb2d.position;
        golubDied.SetActive(true);
        GolubDied.UpdateVel(rb2d.velocity);
        golub.SetActive(false);
        GameControl.instance.BirdDied();
    }

    public void Relife()
    {
        // Lifts the bird to height 2 and removes the corpse; BirdRecovered has already reactivated
        // the live bird.
        transform.position = new Vector2(transform.position.x, 2f);
        golubDied.SetActive(false);
        isDead = false;
    }


    private void CheckEnergy()
    {
        if(GameControl.instance.energy <= 0)
        {
            Dying();
        }
    }

    private void BombDrop()
    {
        if (!GameControl.instance.gameOver)
        {
            // Bombs are reused round-robin, so with 20 in the pool the 21st drop moves the first
            // bomb again.
            bombs[currentBomb].transform.position = new Vector2(golub.transform.position.x - 0.15f, golub.transform.position.y - 0.1f);
            bombs[currentBomb].SetActive(true);

            currentBomb++;
            if (currentBomb >= bombPoolSize)
            {
                currentBomb = 0;
            }
        }
    }

    private void Checks()
    {
        ButtonsCheck();
        CheckEnergy();
    }

    private void ButtonsCheck()
    {
        // Input is ignored while dead, paused or in the tutorial.
        if (!isDead && !GameControl.instance.isPause && !GameControl.instance.isTutorialStarted)
        {
            Touch[] myTouches = Input.touches;
            bool fly = false;
            bool drop = false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                // The fly and drop flags allow at most one flap and one drop per frame, however
                // many fingers are down. Zeroing the velocity before adding upForce gives every
                // flap the same lift, whatever the falling speed.
                if (myTouches[i].position.x > Screen.width / 2)
                {
                    if (rb2d.position.y < roof && !fly)
                    {
                        fly = true;
                        anim.SetTrigger("Flap");
                        rb2d.velocity = Vector2.zero;
                        rb2d.AddForce(new Vector2(0, upForce));
                    }
                }
                // time doubles as the drop cooldown: it is reset on each drop, so drops are at
                // least 0.25 s apart.
                if (myTouches[i].position.x < Screen.width / 2 && !drop && time > 0.25f)
                {
                    drop = true;
                    time = 0;
                    BombDrop();
                    GameControl.instance.energy -= dropEnergy;
                }

            }
        }
    }

    private void BombInitialization()
    {
        bombs = new GameObject[bombPoolSize];

        for (int i = 0; i < bombPoolSize; i++)
        {
            bombs[i] = Instantiate(bombPrefab, bombPoolPos, Quaternion.identity);
            bombs[i].transform.parent = golub.transform;
        }
    }

    private void GolubDiedInitialization()
    {
        golubDied = Instantiate(golubDiedPref, Vector2.zero, Quaternion.identity);
        golubDied.SetActive(false);
    }

    private void Initialization()
    {
        // Components are fetched here because JumpFromHouse, called right after in Start, uses
        // both.
        anim = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
        time = 0;
        GolubDiedInitialization();
        BombInitialization();
    }
}
