/*
 * Awards coins at the end of a tutorial track and records progress in PlayerPrefs. OnTriggerEnter
 * pays out once when a collider tagged Player enters after LastCheckpoint has been deactivated.
 * StartAIRace resets the car and re-arms that payout for a run against AI. "Tutorial Complete"
 * reads 0 when unset, 1 after the singleplayer run, and 2 after the AI run or a skip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;

public class TutorialManager: MonoBehaviour
{
    public GameObject LastCheckpoint;
    float Coins;
    public GameObject SingleplayerTutorialCompletePanel;
    public GameObject AITutorialCompletePanel;
    public GameObject GamePanel;

    public int FramesPerSecondTarget;

    public Text CoinReward;
    public Text AICoinsReward;
    bool RewardReceived;

    public GameObject UserCar;
    public Slider SpeedSlider;

    bool AIRace;

    public GameObject AndroidUI;

    void Start()
    {
        AndroidUI.SetActive(false);
        Application.targetFrameRate = FramesPerSecondTarget;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (AIRace == false)
            {
                //Singleplayer Tutorial
                if (LastCheckpoint.activeSelf == false && RewardReceived == false)
                {
                    RewardReceived = true;
                    // RewardReceived keeps repeated trigger entries from paying twice. The reward
                    // is 2500 coins the first time, and 250 once the stored value is 1 or more.
                    Coins = PlayerPrefs.GetFloat("Coins");
                    if (PlayerPrefs.GetInt("Tutorial Complete") < 1)
                    {
                        CoinReward.text = "Coins: 2500";
                        Coins += 2500;
                    }
                    else
                    {
                        CoinReward.text = "Coins: 250";
                        Coins += 250;
                    }
                    PlayerPrefs.SetFloat("Coins", Coins);
                    SingleplayerTutorialCompletePanel.SetActive(true);
                    GamePanel.SetActive(false);
                    // Only raises the value to 1, so a player already at 2 is not set back.
                    if (PlayerPrefs.GetInt("Tutorial Complete") < 1)
                    {
                        PlayerPrefs.SetInt("Tutorial Complete", 1);
                    }
                }
            }
            else
            {
                //AI Tutorial
                if (LastCheckpoint.activeSelf == false && RewardReceived == false)
                {
                    RewardReceived = true;
                    Coins = PlayerPrefs.GetFloat("Coins");
                    // Pays the full 5000 unless the stored value is already 2, then writes 2
                    // unconditionally.
                    if (PlayerPrefs.GetInt("Tutorial Complete") != 2)
                    {
                        AICoinsReward.text = "Coins: 5000";
                        Coins += 5000;
                    }
                    else
                    {
                        AICoinsReward.text = "Coins: 500";
                        Coins += 500;
                    }
                    PlayerPrefs.SetFloat("Coins", Coins);
                    AITutorialCompletePanel.SetActive(true);
                    GamePanel.SetActive(false);
                    PlayerPrefs.SetInt("Tutorial Complete", 2);
                }
            }
        }
    }

    public void StartAIRace()
    {
        GamePanel.SetActive(true);
        SingleplayerTutorialCompletePanel.SetActive(false);
        CarAIControl.m_Neuteral = false;
        // Moves the car to a fixed start point and zeroes its motion and the speed slider.
        // Clearing RewardReceived below lets the next trigger entry pay the AI reward.
        UserCar.transform.position = new Vector3(65, 0, 30);
        UserCar.transform.rotation = Quaternion.Euler(0, 0, 0);
        SpeedSlider.value = 0;
        AIRace = true;
        Rigidbody rigidbody = UserCar.GetComponent<Rigidbody>();
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        RewardReceived = false;
    }

    public void SkipTutorial()
    {
        PlayerPrefs.SetInt("Tutorial Complete", 2);
        // Marks both tutorials done without any reward and loads the scene at build index 2.
        SceneManager.LoadScene(2);
    }
}
