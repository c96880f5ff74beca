// The start: does the host's part that Unity does in the game. It builds each scene with only the
// objects its scripts use, sends their messages through the stand-in's frame step, presses the
// buttons a new player would press, and prints what the scripts computed.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Scenes are built in play order on one host, so coins and PlayerPrefs written by the tutorial
/// carry into the race's totals.
/// </summary>
static class Program
{
    /// <summary>
    /// Objects made inactive here are panels a script shows later, or a checkpoint that counts as
    /// already passed.
    /// </summary>
    static GameObject Object(string name, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Part<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// A checkpoint turns off only once its LastCheckpoint is inactive, so chaining each to the one
    /// before forces them to be passed in order.
    /// </summary>
    static GameObject Checkpoint(string name, GameObject last)
    {
        GameObject checkpoint = Object(name);
        checkpoint.AddComponent<CheckpointController>().LastCheckpoint = last;
        return checkpoint;
    }

    /// <summary>
    /// The "Player" tag matters: checkpoints ignore colliders whose object lacks it.
    /// </summary>
    static Collider PlayerCar()
    {
        GameObject car = new GameObject("Car") { tag = "Player" };
        car.AddComponent<Rigidbody>();
        car.AddComponent<CarUserControl>();
        return car.AddComponent<Collider>();
    }

    static void Main()
    {
        // Scene 0: the loading screen.
        Startup startup = Part<Startup>("Startup");
        // Images must be in the list before the first step, since that step picks one of them for
        // LoadingImage.
        startup.Images.Add(new Sprite { name = "Loading image 1" });
        startup.Images.Add(new Sprite { name = "Loading image 2" });
        startup.LoadingImage = Part<Image>("LoadingImage");
        while (Host.LoadedScene < 0) Host.Step();
        Console.WriteLine("Loading screen showed " + startup.LoadingImage.sprite.name + " and asked for scene " + Host.LoadedScene);

        // Scene 1: the tutorial, its finish holding the TutorialManager.
        TutorialManager tutorial = Part<TutorialManager>("Finish");
        // The checkpoint's start is already inactive, so the car's first pass turns the checkpoint
        // off.
        tutorial.LastCheckpoint = Checkpoint("Checkpoint", Object("Start", false));
        Collider car = PlayerCar();
        tutorial.UserCar = car.gameObject;
        tutorial.SingleplayerTutorialCompletePanel = Object("SingleplayerTutorialCompletePanel", false);
        tutorial.AITutorialCompletePanel = Object("AITutorialCompletePanel", false);
        tutorial.GamePanel = Object("GamePanel");
        tutorial.AndroidUI = Object("AndroidUI");
        tutorial.CoinReward = Part<Text>("CoinReward");
        tutorial.AICoinsReward = Part<Text>("AICoinsReward");
        tutorial.SpeedSlider = Part<Slider>("SpeedSlider");
        Host.Run(2);
        // The checkpoint must be passed before the finish; entering the finish while the
        // checkpoint is still active pays nothing.
        tutorial.LastCheckpoint.SendMessage("OnTriggerEnter", car);
        // A first completed tutorial pays 2500 coins.
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        Console.WriteLine("Tutorial reward: " + tutorial.CoinReward.text + ", stored coins " + PlayerPrefs.GetFloat("Coins"));

        // The tutorial's button goes on to scene 2, the main race.
        Part<LoadScene>("Continue").Load(2);
        GameController game = Part<GameController>("GameController");
        game.WorldRecord = 45;
        game.FramesPerSecondTarget = 60;
        game.CurrentTimeText = Part<Text>("CurrentTimeText");
        game.RaceFinishedTimeText = Part<Text>("RaceFinishedTimeText");
        game.RecordBeatenText = Part<Text>("RecordBeatenText");
        game.CoinsText = Part<Text>("CoinsText");
        game.TotalCoinsText = Part<Text>("TotalCoinsText");
        game.StartCountdown = Part<Text>("StartCountdown");
        game.PositionText = Part<Text>("PositionText");
        game.SensitivitySlider = Part<Slider>("SensitivitySlider");
        game.RaceFinishedText = Object("RaceFinishedText", false);
        game.GamePanel = Object("GamePanel");
        game.ResultsPanel = Object("ResultsPanel", false);
        game.StatsPanel = Object("StatsPanel", false);
        game.StartingCountdown = Object("StartingCountdown", false);
        game.Stoppers = Object("Stoppers");
        game.PositionTextGameobject = Object("PositionTextGameobject", false);
        GameObject previous = Object("StartLine", false);
        for (int i = 1; i <= 3; i++)
        {
            previous = Checkpoint("Checkpoint " + i, previous);
            game.CheckPoints.Add(previous);
        }
        // The finish line is chained to the last checkpoint and also listed in CheckPoints, so the
        // loop below passes it last.
        game.FinishLine = Checkpoint("FinishLine", previous);
        game.CheckPoints.Add(game.FinishLine);
        car = PlayerCar();
        game.carUserControl = car.GetComponent<CarUserControl>();
        game.multiplayerManager = Part<MultiplayerManager>("MultiplayerManager");
        // One step runs the scripts' start-up before the race begins.
        Host.Step();

        // Play: the countdown, some seconds of racing past each checkpoint, and the finish.
        game.PlayClassic();
        // The countdown lasts three seconds, so after this it reads "GO!".
        Host.Run(3);
        Console.WriteLine("Countdown: " + game.StartCountdown.text);
        foreach (GameObject checkpoint in game.CheckPoints)
        {
            // Eight seconds per gate makes a run of about 32 s, under the WorldRecord of 45, so
            // the record bonus is added.
            Host.Run(8);
            checkpoint.SendMessage("OnTriggerEnter", car);
        }
        // The results are written only on a frame after the finish line turns off.
        Host.Step();
        Console.WriteLine(game.CurrentTimeText.text);
        Console.WriteLine(game.RaceFinishedTimeText.text);
        Console.WriteLine("Coins awarded: " + game.CoinsText.text);
        Console.WriteLine(game.RecordBeatenText.text);
        Console.WriteLine("Coin total: " + game.TotalCoinsText.text);

        Part<QuitOnClick>("Quit").Quit();
    }
}
