/*
 * Runs a single timed race. A coroutine counts down from three, releases the cars and starts the
 * timer, and Update then adds up the time and redraws the HUD every frame. The finish is detected
 * when FinishLine has become inactive. On the first frame that is so, Update fills the results
 * panels, computes the coin reward from the time, the race position in an AI race and any record
 * bonuses, saves a new personal record and reports analytics; TimeSent makes this happen once and
 * clearing Started freezes the timer. The camera can be cycled through a list at any time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;

public class SnowGameController : MonoBehaviour
{
    public GameObject StartLine;
    public GameObject FinishLine;
    public Text CurrentTimeText;
    public Text RaceFinishedTimeText;
    public Text RecordBeatenText;
    public Text CoinsText;
    public Text TotalCoinsText;
    public GameObject RaceFinishedText;
    public GameObject GamePanel;
    public GameObject ResultsPanel;
    public GameObject StatsPanel;
    /// <summary>
    /// Set in the Inspector; whenever it is larger than PersonalRecord the HUD shows the personal
    /// record in the World Record line, so that line always shows the lower of the two times.
    /// </summary>
    public float WorldRecord;
    /// <summary>
    /// Set by the countdown and cleared at the finish; CurrentTime grows only while it is true.
    /// </summary>
    private bool Started;
    private float CurrentTime;
    /// <summary>
    /// Limits the finish results to a single frame.
    /// </summary>
    private bool TimeSent;
    private float PersonalRecord;
    public static float Coins;
    public Slider SensitivitySlider;
    public Text StartCountdown;
    public GameObject StartingCountdown;
    public GameObject Stoppers;
    private float CoinsAwarded;
    public Text PositionText;
    public GameObject PositionTextGameobject;

    public bool AIRace;
    public RecomendationEvents RecomendationEvent;

    private CarController m_Car;

    /// <summary>
    /// Index of the active camera in Cameras, advanced by SwitchCamera.
    /// </summary>
    public int CameraNo;
    public List<GameObject> Cameras = new List<GameObject>();
    /// <summary>
    /// Checkpoint objects in course order; CheckCheckpoints takes the first one still active as the
    /// next one to reach.
    /// </summary>
    public List<GameObject> CheckPionts = new List<GameObject>();

    public static float CoinsAwardedTimeBonusMultiplier = 1f;
    public int FramesPerSecondTarget;

    private IEnumerator CountdownCoroutine;

    public int RecomendationChance;
    public GameObject RecomendationPanel;

    public MultiplayerManager multiplayerManager;



    // Use this for initialization
    void Start()
    {
        // Clears the static CarController.DestroyCar at scene start, because static fields keep
        // their values across scene loads.
        CarController.DestroyCar = false;
        Application.targetFrameRate = FramesPerSecondTarget;
        Advertisement.Initialize("YOUR_GAME_ID");

        // GetFloat returns 0 when no record is saved, so 0 means no record; a huge time is stored
        // instead, so the first finished race beats it and earns the personal-record bonus.
        PersonalRecord = PlayerPrefs.GetFloat("PersonalRecord");

        if (PersonalRecord == 0)
        {
            PlayerPrefs.SetFloat("PersonalRecord", 100000000000000000f);

            PersonalRecord = PlayerPrefs.GetFloat("PersonalRecord");
        }
        else
        {
            PlayerPrefs.GetFloat("PersonalRecord");
        }

        if(WorldRecord > PersonalRecord)
        {
            CurrentTimeText.text = "Time: " + CurrentTime.ToString() + "\n" + "Personal Record: " + PersonalRecord.ToString() + "\n" + "World Record: " + PersonalRecord;
        }
        else
        {
            CurrentTimeText.text = "Time: " + CurrentTime.ToString() + "\n" + "Personal Record: " + PersonalRecord.ToString() + "\n" + "World Record: " + WorldRecord;
        }

        // The coroutine sets Started after three seconds; until then Update only redraws the HUD.
        StartCoroutine(Countdown());

        // AIRace comes from the AIRace key; only in an AI race are the other cars set up and the
        // position bonus paid at the finish.
        if (PlayerPrefs.GetInt("AIRace") == 1)
        {
            AIRace = true;
            multiplayerManager.SetUpCars();
        }
        else
        {
            AIRace = false;

        }
    }

    // Update is called once per frame
    void Update()
    {
        // FinishLine going inactive is the finish signal, and this component only reads it. The
        // block runs again on every later frame, but TimeSent limits the results to the first one.
        if (!FinishLine.activeSelf)
        {
            if (TimeSent == false)
            {
                ResultsPanel.SetActive(true);
                StatsPanel.SetActive(true);
                RecordBeatenText.text = "Successfully!";
                RaceFinishedText.SetActive(true);
                GamePanel.SetActive(false);
                RaceFinishedTimeText.text = "Your Time: " + CurrentTime;
                // Base reward example: with a multiplier of 1 and a time of 75.3 s, 2500 - 753
                // gives 1747. A run over 250 s at a multiplier of 1 gives nothing.
                CoinsAwarded = Mathf.Max(0, (GameController.CoinsAwardedTimeBonusMultiplier * 2500) - Mathf.Round(CurrentTime * 10));

                if (AIRace)
                {
                    Analytics.CustomEvent("Game", new Dictionary<string, object>
                    {
                        { "Position", CheckpointController.Position }
                    });
                    PositionTextGameobject.SetActive(true);
                    PositionText.text = "Position: " + CheckpointController.Position;
                    // Position bonus: first place adds (8 - 1) * 250 = 1750 coins, and eighth
                    // place adds 0.
                    CoinsAwarded = CoinsAwarded + ((8 - CheckpointController.Position) * 250);
                }
                else
                {
                    PositionTextGameobject.SetActive(false);
                }

                Analytics.CustomEvent("Time", new Dictionary<string, object>
                {
                    { "Seconds", Mathf.Round(CurrentTime) }
                });

                Analytics.CustomEvent("Game", new Dictionary<string, object>
                {
                    { "Finished Successfuly Sensitivity", SensitivitySlider.value }
                });

                // The new record is saved before the world-record check below, so that check
                // compares against the updated value.
                if (CurrentTime < PersonalRecord)
                {
                    RecordBeatenText.text = "You Have Beaten Your Personal Record!";
                    PersonalRecord = CurrentTime;
                    PlayerPrefs.SetFloat("PersonalRecord", CurrentTime);
                    CoinsAwarded = CoinsAwarded + 2000;
                }

                // Checked after the personal record, so a world-record run earns both bonuses and
                // shows the world-record message. A run slower than the personal record, which the
                // HUD then shows as the world record, earns no world-record bonus.
                if (CurrentTime < WorldRecord && CurrentTime <= PersonalRecord)
                {
                    RecordBeatenText.text = "You Have Beaten The World Record!";
                    CoinsAwarded = CoinsAwarded + 10000;

                    Analytics.CustomEvent("New World Record", new Dictionary<string, object>
                    {
                        { "Seconds", CurrentTime }
                    });
                }

                CoinsText.text = "Coins " + CoinsAwarded;

                // Passes the whole award to GameController.UpdateCoins; GetCoins then reads the
                // total back from PlayerPrefs for the label.
                GameController.UpdateCoins(CoinsAwarded);
                GetCoins();

                CheckCheckpoints(true);
            }
            TimeSent = true;
            Started = false;
        }

        if (Started)
        {
            // Adding Time.deltaTime counts real frame time, so the timer is in seconds whatever
            // the frame rate.
            CurrentTime = CurrentTime + Time.deltaTime;
            if (WorldRecord > PersonalRecord)
            {
                CurrentTimeText.text = "Northfield Racing" + "\n" + "Time: " + CurrentTime.ToString() + "\n" + "Personal Record: " + PersonalRecord.ToString() + "\n" + "World Record: " + PersonalRecord;
            }
            else
            {
                CurrentTimeText.text = "Northfield Racing" + "\n" + "Time: " + CurrentTime.ToString() + "\n" + "Personal Record: " + PersonalRecord.ToString() + "\n" + "World Record: " + WorldRecord;
            }

        }
        else
        {
            // Same text as the running branch, so the HUD keeps showing the frozen time after the
            // finish and zero before the start.
            if (WorldRecord > PersonalRecord)
            {
                CurrentTimeText.text = "Northfield Racing" + "\n" + "Time: " + CurrentTime.ToString() + "\n" + "Personal Record: " + PersonalRecord.ToString() + "\n" + "World Record: " + PersonalRecord;
            }
            else
            {
                CurrentTimeText.text = "Northfield Racing" + "\n" + "Time: " + CurrentTime.ToString() + "\n" + "Personal Record: " + PersonalRecord.ToString() + "\n" + "World Record: " + WorldRecord;
            }
        }
    }

    /// <summary>
    /// Shows 3, 2 and 1 a second apart, then removes the Stoppers, releases the AI cars through the
    /// static CarAIControl.m_Neuteral and starts the timer as GO! appears. The overlay hides one
    /// second later, so the race clock starts three seconds after the scene starts.
    /// </summary>
    private IEnumerator Countdown()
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

    /// <summary>
    /// Reads the total from the Coins key into the static Coins and shows it.
    /// </summary>
    public void GetCoins()
    {
        Coins = PlayerPrefs.GetFloat("Coins");

        TotalCoinsText.text = "Coins: " + Coins;
    }


    /// <summary>
    /// Finds the first active checkpoint and reports the index before it as the last one reached.
    /// Example: with indices 0 to 2 inactive and 3 active, it sends 2; if index 0 is still active
    /// it sends -1, and if none is active it sends nothing. The decrement does not repeat the loop,
    /// because break follows it.
    /// </summary>
    void CheckCheckpoints(bool Send)
    {
        if (Send == true)
        {
            int i;
            for (i = 0; i < CheckPionts.Count; i++)
            {
                if (CheckPionts[i].activeSelf == true)
                {
                    i--;

                    Analytics.CustomEvent("Checkpoints", new Dictionary<string, object>
                {
                    { "Last Checkpoint", i }
                });

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Turns every camera off, then turns on the next one, wrapping to the first. Example: with
    /// three cameras and CameraNo at 2, it becomes 3, wraps to 0, and the first camera is shown.
    /// </summary>
    public void SwitchCamera()
    {
        foreach(GameObject camera in Cameras)
        {
            camera.SetActive(false);
        }

        CameraNo++;
        if (CameraNo >= Cameras.Count)
        {
            CameraNo = 0;
        }
        Cameras[CameraNo].SetActive(true);
    }
}
