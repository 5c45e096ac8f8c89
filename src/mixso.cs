using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class mixso : MonoBehaviour
{
    public Slider volumeSlider;
    public AudioMixer mixer;

    private float valuee;

    void Start()
    {
        mixer.GetFloat("volum", out valuee);
        volumeSlider.value = valuee;
    }

    public void SetVolume()
    {
        mixer.SetFloat("volum", volumeSlider.value);
    }
}
