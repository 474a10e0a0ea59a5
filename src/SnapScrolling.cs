/*
 * Builds a horizontal carousel with one panel and icon per prefab in golubsPref and keeps it
 * snapped to a panel. Start places the panels side by side and stores, per panel, the content x
 * that brings it to the content origin. Each Update picks the panel nearest the current content x,
 * scales and fades panels by distance, shows Select or Buy per Subjects.ChooseButton, and eases
 * the content toward the picked panel when no drag is flagged.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnapScrolling : MonoBehaviour
{
    #region Panels
    [Header("Controllers")]
    [Range(-500, 500)]
    public int panOffset;
    [Range(0f, 20f)]
    public float snapSpeed;
    [Range(0f, 5f)]
    public float scaleOffset;
    [Range(1f, 20f)]
    public float scaleSpeed;
    #endregion
    #region Other Objects
    [Header("Other Objects")]
    public GameObject panelPref;
    public GameObject[] golubsPref;
    public ScrollRect scrollRect;
    public GameObject BuyBtn;
    public GameObject SelectBtn;
    #endregion
    #region Private Fields
    GameObject[] instPanels;
    GameObject[] instIcons;
    Vector2[] panelsPos;
    Vector2[] panelsScale;
    RectTransform contentRect;
    Vector2 contentVector;
    int selectedPanelID;
    bool isScrolling;
    int panelCount;
    int counter = 0;
    Subjects sub;
    #endregion
    #region UnityMethods
    void Start()
    {
        sub = GameObject.Find("Shop").GetComponent<Subjects>();
        panelCount = golubsPref.Length;
        contentRect = GetComponent<RectTransform>();
        instPanels = new GameObject[panelCount];
        instIcons = new GameObject[panelCount];
        panelsPos = new Vector2[panelCount];
        panelsScale = new Vector2[panelCount];

        for (int i = 0; i < panelCount; i++)
        {
            instPanels[i] = Instantiate(panelPref, transform, false);
            instIcons[i] = Instantiate(golubsPref[i], instPanels[i].transform, false);

            if (i == 0)
                continue;

            // Each later panel sits one prefab width plus panOffset right of the previous one;
            // with width 200 and panOffset 50, panels 1 and 2 land 250 and 500 right of panel 0.
            instPanels[i].transform.localPosition = new Vector2(instPanels[i - 1].transform.localPosition.x + panelPref.GetComponent<RectTransform>().sizeDelta.x + panOffset, instPanels[i].transform.localPosition.y);
            panelsPos[i] = -instPanels[i].transform.localPosition;
        }
    }

    void Update()
    {

        if ((contentRect.anchoredPosition.x >= panelsPos[0].x && !isScrolling) || (contentRect.anchoredPosition.x <= panelsPos[panelsPos.Length - 1].x && !isScrolling))
        {
            scrollRect.inertia = false;
        }

        float nearestPos = float.MaxValue;
        for (int i = 0; i < panelCount; i++)
        {

            float distance = Mathf.Abs(contentRect.anchoredPosition.x - panelsPos[i].x);
            if (distance < nearestPos)
            {
                nearestPos = distance;
                selectedPanelID = i;
            }

            // Scale falls off inversely with distance in panOffset units: panOffset 50,
            // scaleOffset 1 and distance 100 give 0.5; the result is clamped to 0.5-1 and 0.3 is
            // added, so targets span 0.8-1.3. At distance 0 the division gives infinity, which
            // clamps to 1 when scaleOffset is positive.
            float scale = Mathf.Clamp(((1 / (distance / Mathf.Abs(panOffset))) * scaleOffset), 0.5f, 1f);
            // SmoothStep clamps its t, scaleSpeed times unscaled frame time, to 0-1, so each frame
            // covers part of the way and the effect keeps running when timeScale is 0.
            panelsScale[i].x = Mathf.SmoothStep(instPanels[i].transform.localScale.x, scale + 0.3f, scaleSpeed * Time.unscaledDeltaTime);
            panelsScale[i].y = Mathf.SmoothStep(instPanels[i].transform.localScale.y, scale + 0.3f, scaleSpeed * Time.unscaledDeltaTime);
            instPanels[i].transform.localScale = panelsScale[i];
        }

        for (int i = 0; i < panelCount; i++)
        {
            if (i == selectedPanelID)
            {
                instPanels[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                instIcons[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                instPanels[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.4f);
                instIcons[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.4f);
            }
        }

        if (sub.ChooseButton(selectedPanelID))
        {
            SelectBtn.SetActive(true);
            BuyBtn.SetActive(false);
        }
        else
        {
            SelectBtn.SetActive(false);
            BuyBtn.SetActive(true);
        }

        float scrollVelocity = Mathf.Abs(scrollRect.velocity.x);
        if (scrollVelocity < 200 && !isScrolling)
        {
            scrollRect.inertia = false;
        }

        // Snapping waits while dragging or when speed exceeds 200; exactly 200 still snaps.
        if (isScrolling || scrollVelocity > 200)
            return;

        // contentVector.y is never set, so the content's anchored y is held at 0.
        contentVector.x = Mathf.SmoothStep(contentRect.anchoredPosition.x, panelsPos[selectedPanelID].x, snapSpeed * Time.unscaledDeltaTime);
        contentRect.anchoredPosition = contentVector;
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Toggles the drag state that suppresses snapping and the inertia cut-offs; entering a drag
    /// turns inertia back on.
    /// </summary>
    public void Scrolling(bool scroll)
    {
        isScrolling = scroll;
        if (scroll)
            scrollRect.inertia = true;
    }
    #endregion
    #region Private Methods
    void Control()
    {
    }
    #endregion
    #region Getters
    public int GetPanelID()
    {
        return selectedPanelID;
    }
    #endregion
}
