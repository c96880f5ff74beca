// Stand-in for the Unity modules that the scripts use beside the engine core: UnityEngine.UI,
// SceneManagement, Analytics, Advertisements and Assertions. No UI is drawn, no analytics server
// or ad network is reached: each keeps or records what it was given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Image : MonoBehaviour { public Sprite sprite; }
    public class Slider : MonoBehaviour { public float value; }
    public class Toggle : MonoBehaviour { public bool isOn; }
    public class Dropdown : MonoBehaviour { public int value; }
    public class InputField : MonoBehaviour { public string text = ""; }
    public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes the current scene's objects out and records the build index asked for.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.Objects.Clear();
            Host.LoadedScene = sceneBuildIndex;
            Console.WriteLine("[SceneManager] LoadScene " + sceneBuildIndex);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Records the event for the run and prints it on one line.</summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Host.Events.Add((customEventName, eventData));
            Console.WriteLine("[Analytics] " + customEventName + ": " + string.Join(", ", eventData.Select(pair => pair.Key + " = " + pair.Value)));
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId) { }

        public static bool IsReady(string placementId) => Host.AdReady;

        /// <summary>With no ad ready the ad ends Failed; a ready ad ends as Host.AdResult says.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback?.Invoke(Host.AdReady ? Host.AdResult : ShowResult.Failed);
        }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>Holds the namespace that SnowGameController names; no assertion is called.</summary>
    public static class Assert { }
}
