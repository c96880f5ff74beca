/*
 * Restores sensitivity to DefaultSensitivity in both PlayerPrefs and the slider, so the saved
 * value and the UI agree.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetSettings : MonoBehaviour
{   
    public Slider SensitivitySlider;
    public float DefaultSensitivity;

    public void SettingsReset(){
        PlayerPrefs.SetFloat("Sensitivity", DefaultSensitivity);
        SensitivitySlider.value = DefaultSensitivity;
    }
}
