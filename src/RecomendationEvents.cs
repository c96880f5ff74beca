/*
 * Fills a recommendation panel with one of three sets of title, icon, preview image and store
 * address. The set is chosen at random on Awake and again when GameController shows the panel
 * after a failed ad. The stored address is what OpenRecomendationURL passes on, so it matches the
 * set on screen. The close and download buttons each send a Shop analytics event recording which
 * one was pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
public class RecomendationEvents : MonoBehaviour
{
    public Text GameTitle;
    public Image GameIcon;
    public Image GameImage;
    public Sprite Go2GalaxyIcon;
    public Sprite Go2GalaxyImage;
    public Sprite MazeFunLogo;
    public Sprite MazeFunImage;
    public Sprite IncredibleMathLogo, IncredibleMathImage;
    /// <summary>
    /// Holds the first set's address until ReloadRecommendation runs.
    /// </summary>
    string URL = "https://play.google.com/store/apps/details?id=com.JalreNix.Go2Galaxy";

    void Awake()
    {
        ReloadRecommendation();
    }

    public void RecomendationClose()
    {
        //If recomendation was closed.
        string EventName = "Shop";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Recomendation Result", "Closed");
        Analytics.CustomEvent(EventName, eventData);
    }

    public void RecomendationDownload()
    {
        //Download button clicked.
        string EventName = "Shop";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Recomendation Result", "Download Button Clicked");
        Analytics.CustomEvent(EventName, eventData);
    }

    public void ReloadRecommendation()
    {
        int Rand;
        // Range 0 to 3 with ints yields 0, 1 or 2, so one of the three branches always runs and
        // each set is equally likely.
        Rand = Random.Range(0, 3);
        if (Rand == 0)
        {
            GameTitle.text = "Go 2 Galaxy";
            GameIcon.sprite = Go2GalaxyIcon;
            GameImage.sprite = Go2GalaxyImage;
            URL = "https://play.google.com/store/apps/details?id=com.JalreNix.Go2Galaxy";
        }
        else if (Rand == 1)
        {
            GameTitle.text = "Maze Fun";
            GameIcon.sprite = MazeFunLogo;
            GameImage.sprite = MazeFunImage;
            URL = "https://play.google.com/store/apps/details?id=com.JalreNix.MazeFun";
        }
        else if (Rand == 2)
        {
            GameTitle.text = "Incredible Math";
            GameIcon.sprite = IncredibleMathLogo;
            GameImage.sprite = IncredibleMathImage;
            URL = "https://play.google.com/store/apps/details?id=com.jalrenix.incrediblemath";
        }

        // Clears Unity's asset cache after each pick.
        Caching.ClearCache();
    }

    public void OpenRecomendationURL(){
        VisitWebsite.OpenWebsite(URL);
    }
}
