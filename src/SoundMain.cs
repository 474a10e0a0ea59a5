/*
 * Loads volume, music and effects levels from preferences into three sliders at start, then each
 * frame copies the sliders back into the fields. The music source plays at volume times music. It
 * switches to the die theme once when game over begins and back to the main theme once when it
 * ends, tracked by isDied. Levels persist only when Save is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundMain : MonoBehaviour
{
    public AudioSource musicSourse;
    public Slider volSlider;
    public Slider musSlider;
    public Slider effSlider;

    public AudioClip dieTheme;
    public AudioClip mainTheme;
    public float volume;
    public float music;
    public float effects;

    private bool isDied;

    void Start()
    {
        // A missing key reads as 0, so on the first launch every slider starts at zero.
        volume = PlayerPrefs.GetFloat("volume");
        volSlider.value = volume;

        music = PlayerPrefs.GetFloat("music");
        musSlider.value = music;

        effects = PlayerPrefs.GetFloat("effects");
        effSlider.value = effects;
    }

    private void Update()
    {
        // установка громкости приложухи
        if (volume != volSlider.value)
        {
            volume = volSlider.value;
        }

        //установка громкости музыки
        if (music != musSlider.value)
        {
            music = musSlider.value;
        }

        //установка громкости эффектов
        if (effects != effSlider.value)
        {
            effects = effSlider.value;
        }
        // For example, volume 0.5 and music 0.8 give 0.4; effects is stored but not applied here.
        musicSourse.volume = volume * music;

        //переключение музыки
        if (GameControl.instance.gameOver && !isDied)
        {
            musicSourse.clip = dieTheme;
            musicSourse.Play();
            // isDied makes each switch play its clip once instead of restarting it every frame.
            isDied = true;
        }
        if (!GameControl.instance.gameOver && isDied)
        {
            musicSourse.clip = mainTheme;
            musicSourse.Play();
            isDied = false;
        }

    }

    public void Save()
    {
        PlayerPrefs.SetFloat("volume", volume);
        PlayerPrefs.SetFloat("music", music);
        PlayerPrefs.SetFloat("effects", effects);
    }
}
