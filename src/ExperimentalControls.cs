/*
 * Shows or hides the AI car group to match a UI toggle whenever AICarActivator is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExperimentalControls : MonoBehaviour
{   
    public GameObject AICars;
    public Toggle AICarToggle;
    public void AICarActivator(){
        AICars.SetActive(AICarToggle.isOn);
    }
}
