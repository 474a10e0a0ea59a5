/*
 * Holds the run's shared state behind a static instance that other scripts read and write every
 * frame: score, energy, pause, game-over and tutorial flags, speeds and the latest throw velocity.
 * Update drains energy on a timer, applies the pause flag to the time scale and overlay, and runs
 * the game-over screen once per death. Scoring calls do nothing after game over. BirdDied and
 * BirdRecovered switch it on and off, and recovery refills energy and raises isRelife for the
 * bird. When the stored NumGames value is 1, a two-step tutorial freezes time until NextTutorial
 * has been called twice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to awake; a later duplicate destroys its own game object.
    /// </summary>
    public static GameControl instance;

    public GameObject tutorial;
    public GameObject arrow;
    public GameObject skipBtn;

    public GameObject golub;
    public Text scoreText;
    public GameObject gameOverGO;
    public GameObject coins;
    public GameObject newRecord;
    public GameObject pause;
    public GameObject pauseBtn;

    public Slider slider;

    public bool gameOver;
    public float scrollSpeed;
    public float walkSpeed;

    public float energy;
    public float energyMax;
    public float waitingDownEnergyTime;

    public bool isPause;

    public float time;

    public Text payForLifeGO;
    public int payForLife = 1;
    public bool isRelife;
    private int score;
    private Vector2 speedThrowS;


    private bool isDoneGameOver;

    public bool isTutorialStarted;
    private bool isTutorial;

    private void Awake()
    {
        time = 0;
        isPause = false;

        // The slider's range matches energyMax, so full energy fills it.
        slider.maxValue = energyMax;

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DoingTutorial();

    }

    void Update()
    {
        time += Time.deltaTime;

        if(gameOver)
        {
            DoingGameOver();
        }
        
        // Pause is only applied outside the tutorial, because the tutorial holds the time scale at
        // 0 and the else branch would otherwise reset it to 1.
        if(!isTutorialStarted)
        {
            if (isPause)
            {
                pause.SetActive(true);
                Time.timeScale = 0;
                pauseBtn.SetActive(false);
            }
            else
            {
                pause.SetActive(false);
                Time.timeScale = 1;
                pauseBtn.SetActive(true);
            }
        }

        

        // Each time the timer passes waitingDownEnergyTime, energy drops by 20 and the timer
        // restarts. With a wait of 1 s and energyMax 100, full energy is used up after five steps,
        // about 5 s. Energy can go below zero when it was under 20.
        if(!gameOver && !isPause && energy > 0 && time > waitingDownEnergyTime)
        {
            time = 0;
            energy -= 20;
            slider.value = energy;
        }
    }

    public void BirdScored()
    {
        if (gameOver)
            return;
        score++;
        scoreText.text = "Score: " + score.ToString();
    }

    public void BirdDoubleScored()
    {
        if (gameOver)
            return;
        score += 2;
        scoreText.text = "Score: " + score.ToString();
    }

    public void BirdUnScored()
    {
        if (gameOver)
            return;
        // Score never goes below zero.
        if(score > 0)
        {
            score--;
        }
        
        scoreText.text = "Score: " + score.ToString();
    }

    /// <summary>
    /// Has no game-over guard; Update sees the flag and runs DoingGameOver.
    /// </summary>
    public void BirdDied()
    {
        gameOverGO.SetActive(true);
        gameOver = true;
    }

    /// <summary>
    /// Undoes BirdDied and clears isDoneGameOver so a later death runs the game-over step again.
    /// isRelife makes the bird reset itself on its next Update.
    /// </summary>
    public void BirdRecovered()
    {
        gameOverGO.SetActive(false);
        coins.SetActive(false);
        gameOver = false;
        isRelife = true;
        golub.SetActive(true);
        energy = energyMax;
        slider.value = energy;
        isDoneGameOver = false;
    }

    /// <summary>
    /// x is drawn between 0.5 and 1.5 and y between 2.5 and 4, and the pair is stored as the latest
    /// throw before it is returned.
    /// </summary>
    public Vector2 getRandThrowVel()
    {
        Vector2 speedThrow = new Vector2();
        speedThrow.x = Random.Range(0.5f, 1.5f);
        speedThrow.y = Random.Range(2.5f, 4f);
        saveSpeedThrow(speedThrow);



        return speedThrow;
    }

    public void saveSpeedThrow(Vector2 speedThrow)
    {
        speedThrowS = speedThrow;
    }

    public Vector2 getSpeedThrow()
    {
        return speedThrowS;
    }

    /// <summary>
    /// Release distance for a throw; it ranges from 0.5 * 2.5 / 1.75 ≈ 0.71 up to 1.5 * 4 / 1.75 ≈
    /// 3.43.
    /// </summary>
    public float getDistanseForThrow(Vector2 speedThrow)
    {
        return (speedThrow.x * speedThrow.y) / 1.75f;
    }

    private void DoingGameOver()
    {
        if(!isDoneGameOver)
        {
            payForLifeGO.text = payForLife.ToString();
            coins.SetActive(true);

            // A missing score key reads as 0, so any positive score beats it on the first run.
            if (PlayerPrefs.GetInt("score") < score)
            {
                newRecord.SetActive(true);
                PlayerPrefs.SetInt("score", score);
            }
            else
            {
                newRecord.SetActive(false);
            }
            isDoneGameOver = true;
        }
    }

    private void DoingTutorial()
    {
        int numGame = PlayerPrefs.GetInt("NumGames");
        if(numGame == 1)
        {
            skipBtn.SetActive(true);
            tutorial.SetActive(true);
            Time.timeScale = 0;
            pauseBtn.SetActive(false);
            isTutorialStarted = true;
            // Raising NumGames to 2 keeps this method from showing the tutorial again.
            PlayerPrefs.SetInt("NumGames", numGame + 1);
        }
    }

    public void NextTutorial()
    {
        // isTutorial is never cleared, so the first call swaps the panel for the arrow and every
        // later call runs the closing branch, which restores time and hands pause control back to
        // Update.
        if(!isTutorial)
        {
            isTutorial = true;
            tutorial.SetActive(false);
            arrow.SetActive(true);
        }
        else
        {
            arrow.SetActive(false);
            Time.timeScale = 1;
            pauseBtn.SetActive(true);
            isTutorialStarted = false;
            skipBtn.SetActive(false);
        }
    }
}
