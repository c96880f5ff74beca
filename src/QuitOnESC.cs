/*
 * Pauses the game while Escape is held: it shows the pause panel, freezes scaled time, mutes audio
 * and stops FPS averaging. SetTimeScale and SetVolume can set time and volume back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QuitOnESC : MonoBehaviour
{   
    public GameObject PausePanel;
    void Update()
    {
        // GetKey is true on every frame the key is held, so Pause repeats while it is down, and
        // each call sets the same values.
        if (Input.GetKey("escape"))
        {
            Pause();
        }
    }

    public void Pause(){
    PausePanel.SetActive(true);
    Time.timeScale = 0;
    AudioListener.volume = 0;
    FramesPerSecond.CountFPS(false);
    }
}
