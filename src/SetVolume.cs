/*
 * Sets the global audio volume, which QuitOnESC.Pause sets to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetVolume : MonoBehaviour
{
    public void Volume(float volume){
        AudioListener.volume = volume;
    }
}
