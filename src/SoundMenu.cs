/*
 * Binds volume, music and effects sliders to settings, copying slider values every frame and
 * setting the music source to volume times music. On the first launch counted by NumOfGames all
 * three start at 1 and are saved; otherwise they load from PlayerPrefs. Changes persist only
 * through Save.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundMenu : MonoBehaviour
{
    public AudioSource musicSourse;

    public Slider volSlider;
    public Slider musSlider;
    public Slider effSlider;

    public float volume;
    public float music;
    public float effects;
    NumOfGames numGames;

    void Start()
    {
        numGames = GameObject.Find("Menu").GetComponent<NumOfGames>();

        Debug.Log(numGames.getNum());
        // NumOfGames counts this launch in its Awake, which runs before Start, so 1 means first
        // run.
        if (numGames.getNum() == 1)
        {
            volume = 1f;
            music = 1.0f;
            effects = 1.0f;
            Save();
        } else
        {
            volume = PlayerPrefs.GetFloat("volume");
            music = PlayerPrefs.GetFloat("music");
            effects = PlayerPrefs.GetFloat("effects");
        }

        volSlider.value = volume;
        musSlider.value = music;
        effSlider.value = effects;
    }

    void Update()
    {
        if (volume != volSlider.value)
        {
            volume = volSlider.value;
        }
        if (music != musSlider.value)
        {
            music = musSlider.value;
        }
        if(effects != effSlider.value)
        {
            effects = effSlider.value;
        }

        // For example volume 0.5 and music 0.8 give 0.4; effects is not applied here.
        musicSourse.volume = volume*music;
    }

    public void Save()
    {
        PlayerPrefs.SetFloat("volume", volume);
        PlayerPrefs.SetFloat("music", music);
        PlayerPrefs.SetFloat("effects", effects);
    }
}
