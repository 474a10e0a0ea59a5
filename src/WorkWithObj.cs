/*
 * Drives the menu, game and shop transitions as small per-frame steps. Each call method only
 * raises a start flag; Update then invokes the matching step method every frame while that flag is
 * set, and each step nudges its objects by a fixed amount toward a limit. A step sets its end flag
 * true and clears it again whenever any object still moved, so the end flag turns true only on a
 * frame where nothing was left to move, and Update then drops the start flag. Rotations edit the
 * quaternion's z component directly with x and y zeroed and w reused, so all thresholds are
 * quaternion components, not degrees.
 */
using UnityEngine;

public class WorkWithObj : MonoBehaviour
{
    /// <summary>
    /// slider, pauseBtn and scoreText are rotated by SetGameUI; bestScoreText is only touched by
    /// the two menu steps.
    /// </summary>
    public GameObject slider, scoreText, bestScoreText, pauseBtn;
    /// <summary>
    /// Menu objects: the three buttons slide along world x, while coins, watchToGet and noAds are
    /// rotated.
    /// </summary>
    public GameObject playBtn, settingsBtn, exitBtn, coins, watchToGet, noAds;
    public GameObject shop;
    /// <summary>
    /// One start and end pair per transition; end flags are written only inside their own step
    /// method, so they keep whatever the last run left.
    /// </summary>
    bool endClearMenuUI = false;
    bool startClearMenuUI = false;
    bool endSetMenuUI = false;
    bool startSetMenuUI = false;
    bool endSetGameUI = false;
    bool startSetGameUI = false;
    bool endSetShop = false;
    bool startSetShop = false;
    bool endClearShop = false;
    bool startClearShop = false;

    /// <summary>
    /// Each step runs before its end check, so on the finishing frame the start flag is dropped at
    /// once; the five transitions are checked independently and several can advance in the same
    /// frame.
    /// </summary>
    void Update()
    {
        if (startClearMenuUI)
        {
            ClearMenuUI();
        }
        if (endClearMenuUI)
        {
            startClearMenuUI = false;
        }

        if (startSetMenuUI)
        {
            SetMenuUI();
        }
        if (endSetMenuUI)
        {
            startSetMenuUI = false;
        }

        if (startSetGameUI)
        {
            SetGameUI();
        }
        if (endSetGameUI)
        {
            startSetGameUI = false;
        }

        if (startSetShop)
        {
            SetShop();
        }
        if (endSetShop)
        {
            startSetShop = false;
        }

        if (startClearShop)
        {
            ClearShop();
        }
        if (endClearShop)
        {
            startClearShop = false;
        }
    }

    /// <summary>
    /// Only requests the transition; the work happens in this component's Update, possibly in the
    /// same frame if that Update has not yet run.
    /// </summary>
    public void callClearMenuUI()
    {
        startClearMenuUI = true;
    }
    /// <summary>
    /// Returns the end flag, which stays true after a finished run until the step runs again; a
    /// caller polling right after a new call can still see true from the previous run.
    /// </summary>
    public bool readyClearMenuUI()
    {
        return endClearMenuUI;
    }

    public void callSetMenuUI()
    {
        startSetMenuUI = true;
    }
    public bool readySetMenuUI()
    {
        return endSetMenuUI;
    }

    public void callSetGameUI()
    {
        startSetGameUI = true;
    }
    public bool readySetGameUI()
    {
        return endSetGameUI;
    }

    public void callSetShop()
    {
        startSetShop = true;
    }
    public bool readySetShop()
    {
        return endSetShop;
    }

    public void callClearShop()
    {
        startClearShop = true;
    }
    public bool readyClearShop()
    {
        return endClearShop;
    }


    /// <summary>
    /// Assumes finished, then reverts to unfinished for each object still short of its limit. For
    /// example playBtn at x 0 needs 17 frames of +0.3 to pass 5, since 16 steps reach only 4.8; the
    /// end flag can hold only from the frame after.
    /// </summary>
    void ClearMenuUI()
    {
        endClearMenuUI = true;
        // These outgoing rotations are not clamped: bestScoreText rises by 0.01 until z is at
        // least 0.1 and can overshoot by up to one step.
        if (bestScoreText.GetComponent<RectTransform>().rotation.z < 0.1f)
        {
            bestScoreText.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                bestScoreText.GetComponent<RectTransform>().rotation.z + 0.01f,
                bestScoreText.GetComponent<RectTransform>().rotation.w
                );
            endClearMenuUI = false;
        }

        // Buttons move 0.3 world units per frame: playBtn and exitBtn right until x is at least 5,
        // settingsBtn left until x is at most -5.
        if (playBtn.transform.position.x < 5.0f)
        {
            playBtn.transform.position = new Vector2(playBtn.transform.position.x + 0.3f, playBtn.transform.position.y);
            endClearMenuUI = false;
        }
        if (settingsBtn.transform.position.x > -5.0f)
        {
            settingsBtn.transform.position = new Vector2(settingsBtn.transform.position.x - 0.3f, settingsBtn.transform.position.y);
            endClearMenuUI = false;
        }
        if (exitBtn.transform.position.x < 5.0f)
        {
            exitBtn.transform.position = new Vector2(exitBtn.transform.position.x + 0.3f, exitBtn.transform.position.y);
            endClearMenuUI = false;
        }

        // watchToGet tilts like bestScoreText, while noAds below tilts the opposite way, down to
        // -0.1.
        if (watchToGet.GetComponent<RectTransform>().rotation.z < 0.1f)
        {
            watchToGet.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                watchToGet.GetComponent<RectTransform>().rotation.z + 0.01f,
                watchToGet.GetComponent<RectTransform>().rotation.w
                );
            endClearMenuUI = false;
        }
        if (noAds.GetComponent<RectTransform>().rotation.z > -0.1f)
        {
            noAds.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                noAds.GetComponent<RectTransform>().rotation.z - 0.01f,
                noAds.GetComponent<RectTransform>().rotation.w
                );
            endClearMenuUI = false;
        }
        // coins uses a step and limit ten times smaller, 0.003 up to 0.03, so it takes about as
        // many frames as the other rotations.
        if (coins.GetComponent<RectTransform>().rotation.z < 0.03f)
        {
            coins.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                coins.GetComponent<RectTransform>().rotation.z + 0.003f,
                coins.GetComponent<RectTransform>().rotation.w
                );
            endClearMenuUI = false;
        }
    }

    /// <summary>
    /// Returns every menu object to zero: each value steps back toward 0 and is clamped to exactly
    /// 0 on the frame it would cross, so the end state is exact even after ClearMenuUI overshot.
    /// Values already on the far side of 0 are left alone.
    /// </summary>
    void SetMenuUI()
    {
        endSetMenuUI = true;
        if (bestScoreText.GetComponent<RectTransform>().rotation.z > 0.0f)
        {
            bestScoreText.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                bestScoreText.GetComponent<RectTransform>().rotation.z - 0.01f,
                bestScoreText.GetComponent<RectTransform>().rotation.w
                );
            // The clamp absorbs a last step larger than what remained, such as z 0.005 minus 0.01.
            if(bestScoreText.GetComponent<RectTransform>().rotation.z < 0.0f)
            {
                bestScoreText.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                bestScoreText.GetComponent<RectTransform>().rotation.w
                );
            }
            
            endSetMenuUI = false;
        }

        if (watchToGet.GetComponent<RectTransform>().rotation.z > 0.0f)
        {
            watchToGet.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                watchToGet.GetComponent<RectTransform>().rotation.z - 0.01f,
                watchToGet.GetComponent<RectTransform>().rotation.w
                );
            if (watchToGet.GetComponent<RectTransform>().rotation.z < 0.0f)
            {
                watchToGet.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                watchToGet.GetComponent<RectTransform>().rotation.w
                );
            }
            endSetMenuUI = false;
        }
        // noAds was tilted negative by ClearMenuUI, so here it steps up and is clamped if it
        // passes 0.
        if (noAds.GetComponent<RectTransform>().rotation.z < 0.0f)
        {
            noAds.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                noAds.GetComponent<RectTransform>().rotation.z + 0.01f,
                noAds.GetComponent<RectTransform>().rotation.w
                );
            if (noAds.GetComponent<RectTransform>().rotation.z > 0.0f)
            {
                noAds.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                noAds.GetComponent<RectTransform>().rotation.w
                );
            }
            endSetMenuUI = false;
        }
        if (coins.GetComponent<RectTransform>().rotation.z > 0.0f)
        {
            coins.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                coins.GetComponent<RectTransform>().rotation.z - 0.003f,
                coins.GetComponent<RectTransform>().rotation.w
                );
            if (coins.GetComponent<RectTransform>().rotation.z < 0.0f)
            {
                coins.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                coins.GetComponent<RectTransform>().rotation.w
                );
            }
            endSetMenuUI = false;
        }

        // All three buttons return to world x 0; playBtn at 5.1, for example, steps down to 0.3
        // after 16 frames and is clamped to 0 on the 17th.
        if (playBtn.transform.position.x > 0.0f)
        {
            playBtn.transform.position = new Vector2(playBtn.transform.position.x - 0.3f, playBtn.transform.position.y);
            if (playBtn.transform.position.x < 0.0f)
            {
                playBtn.transform.position = new Vector2(0.0f, playBtn.transform.position.y);
            }
            
            endSetMenuUI = false;
        }
        if (settingsBtn.transform.position.x < 0.0f)
        {
            settingsBtn.transform.position = new Vector2(settingsBtn.transform.position.x + 0.3f, settingsBtn.transform.position.y);
            if (settingsBtn.transform.position.x > 0.0f)
            {
                settingsBtn.transform.position = new Vector2(0.0f, settingsBtn.transform.position.y);
            }
            
            endSetMenuUI = false;
        }
        if (exitBtn.transform.position.x > 0.0f)
        {
            exitBtn.transform.position = new Vector2(exitBtn.transform.position.x - 0.3f, exitBtn.transform.position.y);
            if (exitBtn.transform.position.x < 0.0f)
            {
                exitBtn.transform.position = new Vector2(0.0f, exitBtn.transform.position.y);
            }
            
            endSetMenuUI = false;
        }

        
    }

    /// <summary>
    /// Rotates the game UI into place at 0.01 per frame: slider and pauseBtn rise from negative z,
    /// scoreText falls from positive z, each clamped to exactly 0. An object starting on the other
    /// side of 0 is left unrotated; slider at z -0.05, for example, needs 5 frames.
    /// </summary>
    void SetGameUI()
    {
        endSetGameUI = true;
        if (slider.GetComponent<RectTransform>().rotation.z < 0.0f)
        {
            slider.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                slider.GetComponent<RectTransform>().rotation.z + 0.01f,
                slider.GetComponent<RectTransform>().rotation.w
                );
            if(slider.GetComponent<RectTransform>().rotation.z > 0.0f)
            {
                slider.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                slider.GetComponent<RectTransform>().rotation.w
                );
            }
            
            endSetGameUI = false;
        }
        if (pauseBtn.GetComponent<RectTransform>().rotation.z < 0.0f)
        {
            pauseBtn.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                pauseBtn.GetComponent<RectTransform>().rotation.z + 0.01f,
                pauseBtn.GetComponent<RectTransform>().rotation.w
                );
            if (pauseBtn.GetComponent<RectTransform>().rotation.z > 0.0f)
            {
                pauseBtn.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                pauseBtn.GetComponent<RectTransform>().rotation.w
                );
            }
            endSetGameUI = false;
        }
        if (scoreText.GetComponent<RectTransform>().rotation.z > 0.0f)
        {
            scoreText.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                scoreText.GetComponent<RectTransform>().rotation.z - 0.01f,
                scoreText.GetComponent<RectTransform>().rotation.w
                );
            if(scoreText.GetComponent<RectTransform>().rotation.z < 0.0f)
            {
                scoreText.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                scoreText.GetComponent<RectTransform>().rotation.w
                );
            }
            
            endSetGameUI = false;
        }
    }

    /// <summary>
    /// Rotates shop down to z 0 at 0.001 per frame, a tenth of the menu step, clamping at 0; from
    /// 0.005 this takes about 5 frames.
    /// </summary>
    void SetShop()
    {
        endSetShop = true;
        if (shop.GetComponent<RectTransform>().rotation.z > 0.0f)
        {
            shop.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                shop.GetComponent<RectTransform>().rotation.z - 0.001f,
                shop.GetComponent<RectTransform>().rotation.w
                );
            if(shop.GetComponent<RectTransform>().rotation.z < 0.0f)
            {
                shop.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                0.0f,
                shop.GetComponent<RectTransform>().rotation.w
                );
            }
            
            endSetShop = false;
        }
    }

    /// <summary>
    /// Tilts shop up by 0.001 per frame until z is at least 0.005, without clamping; from 0 that is
    /// about five frames, and float rounding can add one more.
    /// </summary>
    void ClearShop()
    {
        endClearShop = true;
        if (shop.GetComponent<RectTransform>().rotation.z < 0.005f)
        {
            shop.GetComponent<RectTransform>().rotation = new Quaternion(
                0f,
                0f,
                shop.GetComponent<RectTransform>().rotation.z + 0.001f,
                shop.GetComponent<RectTransform>().rotation.w
                );
            endClearShop = false;
        }
    }
}
