/*
 * Tracks frame timing for an on-screen readout and for analytics. Update smooths each frame's
 * duration and, while counting is on, keeps a running average of the smoothed rate, which SendFPS
 * reports rounded. Counting is a static switch, so QuitOnESC.Pause can stop it without a
 * reference, and ResetCounting starts a fresh average. Start also sends one event describing the
 * screen and the system language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class FramesPerSecond : MonoBehaviour
{

    [SerializeField] float deltaTime = 0.0f;
    public Text FPSDisplay;
    private float TotalFramesPerSecond;
    private float TotalFramesPerSecondDivideBy;
    public static float AverageFramesPerSecond;
    public Camera MainCamera;
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads.
    /// </summary>
    private static bool CountingFPS = true;
    void Start()
    {
        //Analytics about the device
        string EventName = "Device";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Aspect Ratio", MainCamera.aspect);
        eventData.Add("Language", Application.systemLanguage);
        eventData.Add("Screen Resolution", Screen.currentResolution);
        eventData.Add("Screen Refresh Rate", Screen.currentResolution.refreshRate);
        eventData.Add("Screen", Screen.currentResolution.width + " x " + Screen.currentResolution.height);
        Analytics.CustomEvent(EventName, eventData);
    }

    void Update()
    {
        // Exponential smoothing with weight 0.1: if the smoothed value is 0.020 s and this frame
        // took 0.030 s, it becomes 0.021 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        float Milliseconds = deltaTime * 1000.0f;
        float FPS = 1.0f / deltaTime;

        if(CountingFPS){
        TotalFramesPerSecond = TotalFramesPerSecond + FPS;
        TotalFramesPerSecondDivideBy = TotalFramesPerSecondDivideBy + 1;
        AverageFramesPerSecond = (TotalFramesPerSecond/TotalFramesPerSecondDivideBy);
        }

        // The milliseconds shown are the smoothed frame time, but the fps shown is the running
        // average rather than the current rate.
        FPSDisplay.text = string.Format("{0:0.0} ms ({1:0.} fps)", Milliseconds, AverageFramesPerSecond);
    }

    public static void CountFPS(bool Count){
        CountingFPS = Count;
    }

    public void ResetCounting(){
        TotalFramesPerSecond = 0;
        TotalFramesPerSecondDivideBy = 0;
    }

    public void SendFPS(){
        string EventName = "Preformance Report";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Frames Per Second", Mathf.Round(AverageFramesPerSecond));
        Analytics.CustomEvent(EventName, eventData);
    }
}
