/*
 * Sets the global time scale from an int, so UI calls can only choose whole-number speeds such as
 * 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetTimeScale : MonoBehaviour
{
    public void TimeScale(int Scale){
        Time.timeScale = Scale;
    }

}
