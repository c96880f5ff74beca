/*
 * Loads the saved steering sensitivity into the slider on start, and saves it again whenever a
 * slider value change calls ValueChangeCheck.
 */
using UnityEngine;
using UnityEngine.UI;

public class SensitivityController : MonoBehaviour
{   
    public Slider SensitivitySlider;
    public float DefaultSensitivity;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.GetFloat("Sensitivity");
        // A missing key reads as 0, so 0 counts as unset and is replaced by DefaultSensitivity; a
        // saved value of exactly 0 is also replaced at the next start.
        if(PlayerPrefs.GetFloat("Sensitivity") == 0){
            PlayerPrefs.SetFloat("Sensitivity", DefaultSensitivity);
            SensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity");
        }else{
            SensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity");
        }
    }

    public void ValueChangeCheck(){
        PlayerPrefs.SetFloat("Sensitivity", SensitivitySlider.value);
    }
}
