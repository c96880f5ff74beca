/*
 * Runs a timed race. Restart starts a three-second countdown coroutine that releases the cars and
 * starts the clock, and Update adds each frame's time while the race runs. Once the finish
 * checkpoint has switched itself off, Update shows the results, works out and stores a coin reward
 * and records analytics, once per race. The personal record and the coin total live in
 * PlayerPrefs, while the race mode and the coin multiplier are static fields shared with other
 * scripts. The class also cycles cameras, shows optional video ads and reports which checkpoint a
 * player reached.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.Vehicles.Car;


public class GameController : MonoBehaviour
{
    public GameObject StartLine;
    public GameObject FinishLine;
    public float WorldRecord;
    public Text CurrentTimeText;
    public Text RaceFinishedTimeText;
    public Text RecordBeatenText;
    public Text CoinsText;
    public Text TotalCoinsText;
    public GameObject RaceFinishedText;
    public GameObject GamePanel;
    public GameObject ResultsPanel;
    public GameObject StatsPanel;
    public GameController CarController;
    /// <summary>
    /// True only from the countdown reaching GO until the finish; while it is false the clock does
    /// not advance.
    /// </summary>
    private bool Started;
    private float CurrentTime;
    /// <summary>
    /// Guards the finish block in Update so the reward and analytics run once; Restart clears it.
    /// </summary>
    private bool TimeSent = false;
    private float PersonalRecord;
    /// <summary>
    /// Static copy of the stored coin total, refreshed from PlayerPrefs by UpdateCoins and
    /// GetCoins.
    /// </summary>
    public static float Coins;
    public Slider SensitivitySlider;
    public Text StartCountdown;
    public GameObject StartingCountdown;
    public GameObject Stoppers;
    private float CoinsAwarded;
    public Text PositionText;
    public GameObject PositionTextGameobject;
    /// <summary>
    /// Scales the 2500 base of the time reward; it is static, so other scripts can change it.
    /// </summary>
    public static float CoinsAwardedTimeBonusMultiplier = 1;
    /// <summary>
    /// When true, the finish adds a position bonus and PlayClassic spawns AI cars; GameMode also
    /// saves it to PlayerPrefs.
    /// </summary>
    public static bool AIRace;
    public RecomendationEvents RecomendationEvent;
    public CarUserControl carUserControl;
    public MultiplayerManager multiplayerManager;
    public List<GameObject> Cameras = new List<GameObject>();
    public List<GameObject> CheckPoints = new List<GameObject>();
    /// <summary>
    /// Index into Cameras of the active camera, advanced by SwitchCamera.
    /// </summary>
    public int CameraNo;
    public int FramesPerSecondTarget;
    /// <summary>
    /// Holds the countdown iterator that Restart creates and starts.
    /// </summary>
    IEnumerator CountdownCoroutine;
    public int RecomendationChance;
    public GameObject RecomendationPanel;

    void Start()
    {
        // Update reapplies this whenever it differs, so a change to FramesPerSecondTarget takes
        // effect on the next frame.
        Application.targetFrameRate = FramesPerSecondTarget;
        Advertisement.Initialize("YOUR_GAME_ID");

        // PlayerPrefs returns 0 for a missing key, so 0 means there is no record yet; it is then
        // seeded with a huge time that any finished run beats.
        PersonalRecord = PlayerPrefs.GetFloat("PersonalRecord");
        if (PersonalRecord != 0)
        {
            PlayerPrefs.GetFloat("PersonalRecord");

        }
        else
        {
            PlayerPrefs.SetFloat("PersonalRecord", 99999999999999999);
            PersonalRecord = PlayerPrefs.GetFloat("PersonalRecord");
        }

        // The HUD shows the better of the two records as the world record: when the personal time
        // is lower than WorldRecord, the personal time is shown there.
        if (WorldRecord > PersonalRecord)
        {
            CurrentTimeText.text = "Time: " + CurrentTime.ToString() + "\nPersonal Record: " + PersonalRecord.ToString() + "\nWorld Record: " + PersonalRecord;
        }
        else
        {
            CurrentTimeText.text = "Time: " + CurrentTime.ToString() + "\nPersonal Record: " + PersonalRecord.ToString() + "\nWorld Record: " + WorldRecord;
        }
    }



    void Update()
    {
        //timer stuff
        if (Application.targetFrameRate != FramesPerSecondTarget) { Application.targetFrameRate = FramesPerSecondTarget; }
        // The finish checkpoint switches itself off when the player reaches it after the
        // checkpoint before it, so an inactive FinishLine means the race is over. This block keeps
        // running every frame after that, but TimeSent lets the results run only once.
        if (FinishLine.activeSelf == false)
        {
            if (TimeSent == false)
            {
                ResultsPanel.SetActive(true);
                StatsPanel.SetActive(true);
                RecordBeatenText.text = "Successfully!";
                RaceFinishedText.SetActive(true);
                GamePanel.SetActive(false);
                RaceFinishedTimeText.text = "Your Time: " + CurrentTime;
                // The time reward is 2500 times the multiplier minus a count of tenths of a
                // second, floored at 0. With multiplier 1 and 60.34 s, round(603.4) is 603, giving
                // 1897; any run of 250 s or more earns 0.
                CoinsAwarded = Mathf.Max(0, (CoinsAwardedTimeBonusMultiplier * 2500) - Mathf.Round(CurrentTime * 10));
                if (AIRace)
                {
                    string EventName = "Game";
                    Dictionary<string, object> eventData = new Dictionary<string, object>();
                    eventData.Add("Position", CheckpointController.Position);
                    Analytics.CustomEvent(EventName, eventData);
                    PositionTextGameobject.SetActive(true);
                    PositionText.text = "Position: " + CheckpointController.Position.ToString();
                    // The position bonus is 250 for each place ahead of eighth: position 1 adds
                    // 1750 and position 8 adds nothing.
                    CoinsAwarded = CoinsAwarded + ((8 - CheckpointController.Position) * 250);
                }
                else
                {
                    PositionTextGameobject.SetActive(false);
                }

                
                //Analytics Time Result
                string EventTimeName = "Time";
                Dictionary<string, object> EventTimeData = new Dictionary<string, object>();
                EventTimeData.Add("Seconds", Mathf.Round(CurrentTime));
                Analytics.CustomEvent(EventTimeName, EventTimeData);

                //Analytics
                string Sensitivity = "Game";
                Dictionary<string, object> SensitivityData = new Dictionary<string, object>();
                SensitivityData.Add("Finished Successfuly Sensitivity", SensitivitySlider.value);
                Analytics.CustomEvent(Sensitivity, SensitivityData);

                // A new personal best is saved and adds 1000 coins. PersonalRecord is updated
                // before the world record check below, so that check then compares against this
                // run.
                if (CurrentTime < PersonalRecord)
                {
                    RecordBeatenText.text = "You Have Beaten Your Personal Record!";
                    PersonalRecord = CurrentTime;

                    PlayerPrefs.SetFloat("PersonalRecord", CurrentTime);

                    CoinsAwarded = CoinsAwarded + 1000;
                }

                // A run slower than the personal record, which the HUD then shows as the world
                // record, earns no world-record bonus.
                if (CurrentTime < WorldRecord && CurrentTime <= PersonalRecord)
                {
                    RecordBeatenText.text = "You Have Beaten The World Record!";
                    // This bonus stacks with the personal record bonus, so a first-ever run below
                    // WorldRecord earns both, because the seeded record is always beaten.
                    CoinsAwarded = CoinsAwarded + 10000;

                    //AnalyticsWorldRecord
                    string EventName = "New World Record";
                    Dictionary<string, object> eventData = new Dictionary<string, object>();
                    eventData.Add("Seconds", CurrentTime);
                    Analytics.CustomEvent(EventName, eventData);
                }

                CoinsText.text = "Coins " + CoinsAwarded;
                // The award is added to the stored total first, and GetCoins then reloads it and
                // displays it.
                UpdateCoins(CoinsAwarded);
                GetCoins();
                // If every checkpoint in CheckPoints is already inactive, no checkpoint event is
                // sent.
                CheckCheckpoints(true);

            }

            // Set outside the inner block, so later frames skip it; clearing Started stops the
            // clock.
            TimeSent = true;
            Started = false;
        }
        // Both branches build the same HUD text; only the running branch advances the clock first.
        if (Started == true)
        {
            // Time.deltaTime is scaled, so while the time scale is 0 the clock does not advance.
            CurrentTime = CurrentTime + Time.deltaTime;
            if (WorldRecord > PersonalRecord)
            {
                CurrentTimeText.text = "Bradatro Motorsport" + "\n" + "Time: " + CurrentTime.ToString() + "\nPersonal Record: " + PersonalRecord.ToString() + "\nWorld Record: " + PersonalRecord;
            }
            else
            {
                CurrentTimeText.text = "Bradatro Motorsport" + "\n" + "Time: " + CurrentTime.ToString() + "\nPersonal Record: " + PersonalRecord.ToString() + "\nWorld Record: " + WorldRecord;
            }
        }
        else
        {

            if (WorldRecord > PersonalRecord)
            {
                CurrentTimeText.text = "Bradatro Motorsport" + "\n" + "Time: " + CurrentTime.ToString() + "\nPersonal Record: " + PersonalRecord.ToString() + "\nWorld Record: " + PersonalRecord;
            }
            else
            {
                CurrentTimeText.text = "Bradatro Motorsport" + "\n" + "Time: " + CurrentTime.ToString() + "\nPersonal Record: " + PersonalRecord.ToString() + "\nWorld Record: " + WorldRecord;
            }
        }



        //coins stuff
        GetCoins();
    }

    public void Restart()
    {
        // Stopping all coroutines first keeps an earlier countdown from also reaching GO. Started
        // stays false until the new countdown finishes three seconds later.
        StopAllCoroutines();
        CountdownCoroutine = Countdown();
        CurrentTime = 0;
        TimeSent = false;
        Started = false;
        RaceFinishedText.SetActive(false);
        StartCoroutine(CountdownCoroutine);
    }

    /// <summary>
    /// Static, so any script can award or spend coins without a reference. It re-reads the saved
    /// total before adding, and a negative change subtracts.
    /// </summary>
    public static void UpdateCoins(float change)
    {
        Coins = PlayerPrefs.GetFloat("Coins");
        Coins = Coins + change;
        PlayerPrefs.SetFloat("Coins", Coins);
    }

    public void GetCoins()
    {
        Coins = PlayerPrefs.GetFloat("Coins");
        TotalCoinsText.text = "Coins: " + Coins.ToString();
    }

    public void ShowAd(int RandomLimit)
    {
        // Random.Range with int arguments excludes the upper bound, so an ad shows with a chance
        // of 1 in RandomLimit. A limit of 4 picks from 0 to 3 and shows one time in four; a limit
        // of 1 always shows.
        if (Random.Range(0, RandomLimit) == 0)
        {
            ShowOptions options = new ShowOptions();
            // The outcome of the ad arrives later in HandleShowResult.
            options.resultCallback = HandleShowResult;
            Advertisement.Show("video", options);

            //Analytics
            string EventName = "Shop";
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("Advertisement Request", "Request");
            Analytics.CustomEvent(EventName, eventData);
            Caching.ClearCache();
        }
        Caching.ClearCache();
    }

    public void SwitchCamera()
    {
        foreach (GameObject _Camera in Cameras)
        {
            _Camera.SetActive(false);
        }

        // Every camera is switched off first, so only the chosen one stays active. The index wraps
        // after the last camera: with three cameras, index 2 advances to 3 and resets to 0.
        CameraNo++;
        if (CameraNo >= Cameras.Count)
        {
            CameraNo = 0;
        }

        Cameras[CameraNo].SetActive(true);
    }

    public void LevelFailed(){

        //Analytics Time Result
        string EventTimeName = "Time";
        Dictionary<string, object> EventTimeData = new Dictionary<string, object>();
        // A failed run is logged in the same Time event as a finish, with the fixed value 9999.
        EventTimeData.Add("Seconds", 9999);
        Analytics.CustomEvent(EventTimeName, EventTimeData);

        CheckCheckpoints(true);
    }

    public void GameMode(string type){
        //Analytics
        string EventModeName = "Game";
        Dictionary<string, object> EventModeData = new Dictionary<string, object>();
        EventModeData.Add("Mode", type);
        Analytics.CustomEvent(EventModeName, EventModeData);

        // Only this exact string selects an AI race; any other mode text turns AI racing off. The
        // choice is also saved under the AIRace key.
        if(type == "Artificial Intelligence"){
            AIRace = true;
            PlayerPrefs.SetInt("AIRace", 1);
        }else{
            AIRace = false;
            PlayerPrefs.SetInt("AIRace", 0);
        }

        //Analytics
        string SensitivitySlide = "Game";
        Dictionary<string, object> SensitivitySlideData = new Dictionary<string, object>();
        SensitivitySlideData.Add("Start Sensitivity", SensitivitySlider.value);
        Analytics.CustomEvent(SensitivitySlide, SensitivitySlideData);
    }

    void CheckCheckpoints(bool Send){
        if(Send){
            // Finds the first checkpoint still active and reports the index just before it, the
            // last one cleared. With checkpoints 0 and 1 off and 2 on, it sends 1; if checkpoint 0
            // is still on, it sends -1. If none is active or Send is false, nothing is sent.
            for(int i = 0;i < CheckPoints.Count; i++){
                if(CheckPoints[i].activeSelf == true){
                    i = i - 1; //Used for last checkpoint proprely.

                    //Analytics Checkpoint
                    string EventName = "Checkpoints";
                    Dictionary<string, object> eventData = new Dictionary<string, object>();
                    eventData.Add("Last Checkpoint", i);
                    Analytics.CustomEvent(EventName, eventData);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The three one-second waits use scaled time, so a time scale of 0 holds the countdown. The
    /// stoppers are removed and the clock starts at GO, which stays visible for one more second.
    /// </summary>
    IEnumerator Countdown()
    {
        StartingCountdown.SetActive(true);
        StartCountdown.text = "3";
        yield return new WaitForSeconds(1);

        StartCountdown.text = "2";
        yield return new WaitForSeconds(1);

        StartCountdown.text = "1";
        yield return new WaitForSeconds(1);

        Stoppers.SetActive(false);
        CarAIControl.m_Neuteral = false;
        Started = true;
        StartCountdown.text = "GO!";
        yield return new WaitForSeconds(1);
        StartingCountdown.SetActive(false);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");

            //Analytics
            string EventName = "Shop";
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("Advertisement Result", "Finished");
            Analytics.CustomEvent(EventName, eventData);

        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

            //Analytics
            string EventName = "Shop";
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("Advertisement Result", "Skipped");
            Analytics.CustomEvent(EventName, eventData);

        }
        else if (result == ShowResult.Failed)
        {
            // A failed ad shows a recommendation with a chance of 1 in RecomendationChance,
            // reloading it first so that a new one is picked; both outcomes send a Shop event.
            if (Random.Range(0, RecomendationChance) == 0)
            {
                RecomendationEvent.ReloadRecommendation();
                RecomendationPanel.SetActive(true);

                //Analytics
                string EventName = "Shop";
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("Advertisement Result", "Recomendation");
                Analytics.CustomEvent(EventName, eventData);
            }
            else
            {
                //Analytics
                string EventName = "Shop";
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("Advertisement Result", "Failed");
                Analytics.CustomEvent(EventName, eventData);
            }
        }
    }

    private void OnApplicationQuit()
    {
        Caching.ClearCache();
    }

    public void SetAIRace(bool isAI){
        AIRace = isAI;
    }

    internal bool DestroyCar;
    /// <summary>
    /// The checkpoints are reactivated and Position is reset in the same call in which Restart
    /// clears TimeSent, so no Update can run between these steps and see an inactive finish line.
    /// AI cars are spawned only for an AI race.
    /// </summary>
    public void PlayClassic(){
        carUserControl.ReloadCar();
        Restart();
        carUserControl.enabled =true;

        foreach(GameObject Checkpoint in CheckPoints){
            Checkpoint.GetComponent<CheckpointController>().Restart();
        }

        if(AIRace){
            multiplayerManager.SetUpCars();
        }
    }

    public void PlaySnow(){
        // Loads the scene with build index 3.
        SceneManager.LoadScene(3);
    }
}
