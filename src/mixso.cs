/*
 * Start copies the mixer's exposed "volum" parameter into the slider, and SetVolume writes the
 * slider value back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class mixso : MonoBehaviour
{
    public Slider volumeSlider;
    public AudioMixer mixer;

    private float volume;

    void Start()
    {
        mixer.GetFloat("volum", out volume);
        volumeSlider.value = volume;
    }

    public void SetVolume()
    {
        mixer.SetFloat("volum", volumeSlider.value);
    }
}
