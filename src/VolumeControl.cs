/*
 * Syncs two sliders with Library's music and effects volumes. Start loads the stored values into
 * the sliders, and each Change method copies its slider's value back.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour
{
    public Slider musicVolSlider;
    public Slider sfxVolSlider;

    // Use this for initialization
    void Start()
    {
        musicVolSlider.value = Library.musicVolume;
        sfxVolSlider.value = Library.sfxVolume;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ChangeMusicVolume()
    {
        Library.musicVolume = musicVolSlider.value;
    }
    public void ChangeSfxVolume()
    {
        Library.sfxVolume = sfxVolSlider.value;
    }
}
