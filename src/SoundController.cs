/*
 * Sets global listener volume from the value of a Slider found on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour
{
    public void SetVolume(int source, string playerPrefsText, float volume)
    {
        // Only source 1 changes anything; other values are ignored.
        if (source == 1)
        {
            AudioListener.volume = volume;
        }
    }

    public void SetVolumeFromSlider(int sliderPos)
    {
        // Takes the first Slider found, searching this object then its children.
        Slider slider = gameObject.GetComponentInChildren<Slider>();

        SetVolume(sliderPos, sliderPos.ToString(), slider.value);
    }
}
