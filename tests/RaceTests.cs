/*
 * Exercises the race gameplay through a test host: tutorial payouts, checkpoint order, the classic
 * and snow race flows with countdown, timing, coin rewards and analytics events, AI car spawning,
 * camera cycling, ad results and car paint. The static helpers build scene pieces: chained
 * checkpoints, an inactive predecessor for the first checkpoint, and a grid of start positions
 * with an AI car template. Each test wires these into a component made through Make before
 * stepping the host. Triggers are driven with SendMessage("OnTriggerEnter", ...) and time with
 * Host.Step and Host.Run, and results are read back from UI text, PlayerPrefs and Host.Events.
 * Static fields such as CheckpointController.Position, GameController.AIRace and
 * TextureChanger.color are set directly, so their values persist between calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class RaceTests : HostTest
{
    /// <summary>
    /// Builds a checkpoint whose LastCheckpoint is the given object, so chained calls give an
    /// ordered course in which a checkpoint only turns off for the player once its predecessor is
    /// inactive.
    /// </summary>
    static GameObject Checkpoint(GameObject last)
    {
        GameObject checkpoint = new GameObject("Checkpoint");
        checkpoint.AddComponent<CheckpointController>().LastCheckpoint = last;
        return checkpoint;
    }

    /// <summary>
    /// Returns an object that is already inactive, so a checkpoint chained after it can be passed
    /// on its first player trigger.
    /// </summary>
    static GameObject PassedStart()
    {
        GameObject start = new GameObject("Start");
        start.SetActive(false);
        return start;
    }

    /// <summary>
    /// Cuts the fixed "Your Time: " prefix and parses the rest, e.g. "Your Time: 20.1" gives 20.1f;
    /// a label shorter than the prefix or a non-numeric rest throws.
    /// </summary>
    static float FinishedTime(Text text) => float.Parse(text.text.Substring("Your Time: ".Length));

    /// <summary>
    /// Creates a manager with an AI car template holding CarAIControl and one empty position
    /// transform per requested car, named from "Position 0" up; Grid(0) adds no positions.
    /// </summary>
    static MultiplayerManager Grid(int cars)
    {
        MultiplayerManager manager = Make<MultiplayerManager>();
        manager.AICar = new GameObject("AICar");
        manager.AICar.AddComponent<CarAIControl>();
        for (int i = 0; i < cars; i++) manager.CarPositions.Add(new GameObject("Position " + i).transform);
        return manager;
    }

    /// <summary>
    /// Counts only host objects with CarAIControl parented under one of this manager's positions,
    /// so the unparented template is not included.
    /// </summary>
    static List<GameObject> AICars(MultiplayerManager manager) =>
        Host.Objects.Where(o => o.GetComponent<CarAIControl>() != null && manager.CarPositions.Contains(o.transform.parent)).ToList();

    [Fact]
    public void TutorialPaysTheFirstSoloFinishThenTheAIRaceAndSkips()
    {
        TutorialManager tutorial = Make<TutorialManager>();
        // The tutorial's last checkpoint follows an inactive object, so one player trigger on it
        // turns it off.
        tutorial.LastCheckpoint.AddComponent<CheckpointController>().LastCheckpoint = PassedStart();
        Collider car = PlayerCar();
        tutorial.UserCar = car.gameObject;
        Host.Step();
        Assert.False(tutorial.AndroidUI.activeSelf);

        // Crossing the finish while the last checkpoint is still active pays nothing.
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal(0, PlayerPrefs.GetFloat("Coins"));
        tutorial.LastCheckpoint.SendMessage("OnTriggerEnter", car);
        // Two finish triggers after the checkpoint is passed pay only once: 2500 coins for a first
        // completion, with the completion flag set to 1.
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal("Coins: 2500", tutorial.CoinReward.text);
        Assert.Equal(2500, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial Complete"));
        Assert.True(tutorial.SingleplayerTutorialCompletePanel.activeSelf);

        // The car's velocity, the slider and the static neutral flag are given non-default values,
        // so the asserts prove that StartAIRace moves the car to (65,0,30) and resets each of
        // them.
        car.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 9);
        tutorial.SpeedSlider.value = 80;
        CarAIControl.m_Neuteral = true;
        tutorial.StartAIRace();
        Assert.Equal(new Vector3(65, 0, 30), car.transform.position);
        Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
        Assert.Equal(0, tutorial.SpeedSlider.value);
        Assert.False(CarAIControl.m_Neuteral);
        // The first AI race pays 5000, giving a total of 7500, and moves the flag to 2.
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal("Coins: 5000", tutorial.AICoinsReward.text);
        Assert.Equal(7500, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("Tutorial Complete"));

        // Once the flag is 2, a repeated AI race adds only 500.
        tutorial.StartAIRace();
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal(8000, PlayerPrefs.GetFloat("Coins"));

        // Skipping loads scene index 2.
        tutorial.SkipTutorial();
        Assert.Equal(2, Host.LoadedScene);
    }

    [Fact]
    public void TutorialRepeatsPayLessAndKeepTheSkippedState()
    {
        // With the flag already at 2, the repeat rewards apply: 250 for the solo run and 500 for
        // the AI run, 750 in total, and the flag stays 2.
        PlayerPrefs.SetInt("Tutorial Complete", 2);
        TutorialManager tutorial = Make<TutorialManager>();
        // The last checkpoint is made inactive directly, so the finish counts without a trigger on
        // the checkpoint.
        tutorial.LastCheckpoint.SetActive(false);
        Collider car = PlayerCar();
        tutorial.UserCar = car.gameObject;
        Host.Step();
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal("Coins: 250", tutorial.CoinReward.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Tutorial Complete"));
        tutorial.StartAIRace();
        tutorial.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal("Coins: 500", tutorial.AICoinsReward.text);
        Assert.Equal(750, PlayerPrefs.GetFloat("Coins"));
    }

    [Fact]
    public void CheckpointsTurnOffOnlyInOrderForThePlayer()
    {
        GameObject first = Checkpoint(PassedStart());
        GameObject second = Checkpoint(first);
        Collider car = PlayerCar();
        // A collider on a non-player object; its triggers must not turn checkpoints off.
        Collider other = new GameObject("AI").AddComponent<Collider>();
        Host.Step();

        // Hitting the second checkpoint before the first is ignored, and so is the non-player
        // collider on the first.
        second.SendMessage("OnTriggerEnter", car);
        first.SendMessage("OnTriggerEnter", other);
        Assert.True(second.activeSelf);
        Assert.True(first.activeSelf);
        first.SendMessage("OnTriggerEnter", car);
        second.SendMessage("OnTriggerEnter", car);
        Assert.False(first.activeSelf);
        Assert.False(second.activeSelf);

        // Restart reactivates the checkpoint and resets the shared static Position to 1, whatever
        // it held.
        CheckpointController.Position = 4;
        second.GetComponent<CheckpointController>().Restart();
        Assert.True(second.activeSelf);
        Assert.Equal(1, CheckpointController.Position);
    }

    [Fact]
    public void ClassicRaceCountsDownTimesTheRunAndPaysOnce()
    {
        GameController game = Make<GameController>();
        game.WorldRecord = 30;
        GameObject checkpoint = Checkpoint(PassedStart());
        game.FinishLine = Checkpoint(checkpoint);
        game.CheckPoints.AddRange(new[] { checkpoint, game.FinishLine });
        Collider car = PlayerCar();
        Host.Step();
        // With no stored personal record, the status text shows a time of 0, a personal record of
        // 1E+17 and the world record.
        Assert.Equal("Bradatro Motorsport\nTime: 0\nPersonal Record: 1E+17\nWorld Record: 30", game.CurrentTimeText.text);

        // The countdown reads 3 at once, reads 1 after 2.5 s of 0.1 s steps with the stoppers
        // still up, and by 3 s reads GO!, lowers the stoppers and enables player control.
        game.PlayClassic();
        Assert.Equal("3", game.StartCountdown.text);
        Host.Run(2.5f, 0.1f);
        Assert.Equal("1", game.StartCountdown.text);
        Assert.True(game.Stoppers.activeSelf);
        Host.Run(0.5f, 0.1f);
        Assert.Equal("GO!", game.StartCountdown.text);
        Assert.False(game.Stoppers.activeSelf);
        Assert.True(game.carUserControl.enabled);

        // After 20 s of racing the checkpoint and then the finish are triggered in order, and two
        // further steps run before the result is read.
        Host.Run(20, 0.1f);
        checkpoint.SendMessage("OnTriggerEnter", car);
        game.FinishLine.SendMessage("OnTriggerEnter", car);
        Host.Step(0.1f);
        Host.Step(0.1f);
        float time = FinishedTime(game.RaceFinishedTimeText);
        Assert.InRange(time, 19.9f, 20.2f);
        // Expected payout is 2500 minus the time in tenths of a second, plus 1000 and 10000 here;
        // e.g. 20.0 s gives 2500 − 200 + 1000 + 10000 = 13300.
        float coins = 2500 - Mathf.Round(time * 10) + 1000 + 10000;
        Assert.Equal("Coins " + coins, game.CoinsText.text);
        Assert.Equal("Coins: " + coins, game.TotalCoinsText.text);
        Assert.Equal(coins, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(time, PlayerPrefs.GetFloat("PersonalRecord"));
        Assert.Equal("You Have Beaten The World Record!", game.RecordBeatenText.text);
        Assert.True(game.ResultsPanel.activeSelf);
        Assert.False(game.GamePanel.activeSelf);
        Assert.False(game.PositionTextGameobject.activeSelf);
        // Exactly one Time event is recorded, holding the rounded seconds, along with the success
        // and new world record events.
        Assert.Single(Host.Events, e => e.name == "Time");
        Assert.Equal(Mathf.Round(time), Sent("Time", "Seconds"));
        Assert.NotNull(Sent("Game", "Finished Successfuly Sensitivity"));
        Assert.NotNull(Sent("New World Record", "Seconds"));
    }

    [Fact]
    public void RaceRulesRecordBonusRestartAndCheckpointsReported()
    {
        // A stored record of 5 s that this run won't beat, so it stays unchanged.
        PlayerPrefs.SetFloat("PersonalRecord", 5);
        GameController game = Make<GameController>();
        game.WorldRecord = 20;
        GameObject checkpoint = Checkpoint(PassedStart());
        game.FinishLine = Checkpoint(checkpoint);
        game.CheckPoints.AddRange(new[] { checkpoint, game.FinishLine });
        Host.Step();

        game.PlayClassic();
        // Calling PlayClassic again 1.5 s into the countdown restarts it at 3, and 2 s later it
        // reads 1.
        Host.Run(1.5f, 0.1f);
        game.PlayClassic();
        Assert.Equal("3", game.StartCountdown.text);
        Host.Run(2, 0.1f);
        Assert.Equal("1", game.StartCountdown.text);
        Assert.True(game.Stoppers.activeSelf);
        Host.Run(8, 0.1f);

        // Deactivating both checkpoints directly ends the race with no triggers; this run earns no
        // extras, only the text Successfully! and 2500 minus tenths of a second.
        checkpoint.SetActive(false);
        game.FinishLine.SetActive(false);
        Host.Step(0.1f);
        float time = FinishedTime(game.RaceFinishedTimeText);
        Assert.Equal("Successfully!", game.RecordBeatenText.text);
        Assert.Equal(2500 - Mathf.Round(time * 10), PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(5, PlayerPrefs.GetFloat("PersonalRecord"));

        // PlayClassic reactivates the checkpoints; LevelFailed then reports -1 while no checkpoint
        // is passed, 0 once the first is inactive, and a Time of 9999 seconds.
        game.PlayClassic();
        Assert.True(checkpoint.activeSelf);
        Assert.True(game.FinishLine.activeSelf);
        game.LevelFailed();
        Assert.Equal(-1, Sent("Checkpoints", "Last Checkpoint"));
        checkpoint.SetActive(false);
        game.LevelFailed();
        Assert.Equal(0, Sent("Checkpoints", "Last Checkpoint"));
        Assert.Equal(9999, Sent("Time", "Seconds"));
    }

    [Fact]
    public void GameModeChoosesTheAIRaceWhichSpawnsCarsAndPaysForPosition()
    {
        GameController game = Make<GameController>();
        game.multiplayerManager = Grid(3);
        Host.Step();
        // Choosing the AI mode sets the static AIRace flag and stores 1 under AIRace, and Classic
        // clears both.
        game.GameMode("Artificial Intelligence");
        Assert.True(GameController.AIRace);
        Assert.Equal(1, PlayerPrefs.GetInt("AIRace"));

        // With AIRace on, PlayClassic spawns one AI car per grid position.
        game.PlayClassic();
        Assert.Equal(3, AICars(game.multiplayerManager).Count);
        // Finishing in position 3 shows the position and pays 2500 + 1000 + 5 × 250 = 4750.
        CheckpointController.Position = 3;
        game.FinishLine.SetActive(false);
        Host.Step(0.1f);
        Assert.Equal("Position: 3", game.PositionText.text);
        Assert.True(game.PositionTextGameobject.activeSelf);
        Assert.Equal(2500 + 1000 + 5 * 250, PlayerPrefs.GetFloat("Coins"));

        game.GameMode("Classic");
        Assert.False(GameController.AIRace);
        Assert.Equal(0, PlayerPrefs.GetInt("AIRace"));
    }

    [Fact]
    public void CamerasSwitchInTurnAndWrapOnBothMaps()
    {
        GameController game = Make<GameController>();
        SnowGameController snow = Make<SnowGameController>();
        // Both controllers run the same sequence by pairing each camera list with its switch
        // method.
        foreach ((List<GameObject> cameras, System.Action switchCamera) in new (List<GameObject>, System.Action)[] { (game.Cameras, game.SwitchCamera), (snow.Cameras, snow.SwitchCamera) })
        {
            for (int i = 0; i < 3; i++) cameras.Add(new GameObject("Camera " + i));
            // With three cameras, one switch leaves only the second active, and two more wrap back
            // to the first.
            switchCamera();
            Assert.Equal(new[] { false, true, false }, cameras.Select(c => c.activeSelf));
            switchCamera();
            switchCamera();
            Assert.Equal(new[] { true, false, false }, cameras.Select(c => c.activeSelf));
        }
    }

    [Fact]
    public void FailedAdOpensTheRecommendationOrReportsTheFailure()
    {
        GameController game = Make<GameController>();
        game.RecomendationEvent = Make<RecomendationEvents>();
        // Before Host.AdReady is set, a chance of 1 opens the recommendation panel with a
        // non-empty title and reports Recomendation.
        game.RecomendationChance = 1;
        game.ShowAd(1);
        Assert.Equal("Request", Sent("Shop", "Advertisement Request"));
        Assert.True(game.RecomendationPanel.activeSelf);
        Assert.NotEqual("", game.RecomendationEvent.GameTitle.text);
        Assert.Equal("Recomendation", Sent("Shop", "Advertisement Result"));

        // With a seeded generator and a chance of 1000000, the result is reported as Failed.
        Random.InitState(7);
        game.RecomendationChance = 1000000;
        game.ShowAd(1);
        Assert.Equal("Failed", Sent("Shop", "Advertisement Result"));

        // Once an ad is ready, the reported result follows the host's ShowResult value.
        Host.AdReady = true;
        Host.AdResult = UnityEngine.Advertisements.ShowResult.Skipped;
        game.ShowAd(1);
        Assert.Equal("Skipped", Sent("Shop", "Advertisement Result"));
        Host.AdResult = UnityEngine.Advertisements.ShowResult.Finished;
        game.ShowAd(1);
        Assert.Equal("Finished", Sent("Shop", "Advertisement Result"));
    }

    [Fact]
    public void SnowRaceStartsItselfWithAICarsAndPaysItsRecordBonus()
    {
        // PlaySnow loads scene index 3.
        Make<GameController>().PlaySnow();
        Assert.Equal(3, Host.LoadedScene);
        // The AI flag comes from PlayerPrefs and the static multiplier is doubled before the snow
        // controller is made; the first step starts the countdown by itself and spawns two AI
        // cars.
        PlayerPrefs.SetInt("AIRace", 1);
        GameController.CoinsAwardedTimeBonusMultiplier = 2;
        SnowGameController snow = Make<SnowGameController>();
        snow.multiplayerManager = Grid(2);
        Host.Step(0.1f);
        Assert.Equal("3", snow.StartCountdown.text);
        Assert.Equal(2, AICars(snow.multiplayerManager).Count);
        Host.Run(3, 0.1f);
        Assert.Equal("GO!", snow.StartCountdown.text);
        Host.Run(10, 0.1f);
        snow.FinishLine.SetActive(false);
        Host.Step(0.1f);
        float time = FinishedTime(snow.RaceFinishedTimeText);
        Assert.InRange(time, 9.8f, 10.2f);
        // Payout is 2 × 2500 minus tenths of a second, plus 2000 and 7 × 250; e.g. 10.0 s gives
        // 5000 − 100 + 2000 + 1750 = 8650.
        Assert.Equal(2 * 2500 - Mathf.Round(time * 10) + 2000 + 7 * 250, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal("Position: 1", snow.PositionText.text);

        // A second snow run with no AI cars and a world record 5 s above the first time, with the
        // multiplier still 2, ends with Successfully!.
        Make<GameController>().PlaySnow();
        snow = Make<SnowGameController>();
        snow.multiplayerManager = Grid(0);
        snow.WorldRecord = time + 5;
        // 3 s of countdown plus the previous time plus 2 s makes this run about 2 s slower than
        // the first.
        Host.Run(3 + time + 2, 0.1f);
        snow.FinishLine.SetActive(false);
        Host.Step(0.1f);
        Assert.Equal("Successfully!", snow.RecordBeatenText.text);
    }

    [Fact]
    public void CarPaintFollowsTheColourAndRandomCarsDrawOnce()
    {
        TextureChanger player = Make<TextureChanger>();
        foreach (GameObject part in new[] { player.CarBody, player.CarComponents, player.Mudguard, player.Mudguard1 }) part.AddComponent<MeshRenderer>();
        // Lowercase "blue" selects the blue body and component materials, while "Blue" gives the
        // red set, so the match depends on case.
        TextureChanger.color = "blue";
        Host.Step();
        Assert.Equal(new[] { player.BBlue, player.CBlue, player.CBlue, player.CBlue }, Paint(player));
        TextureChanger.color = "Blue";
        Host.Step();
        Assert.Equal(new[] { player.BRed, player.CRed, player.CRed, player.CRed }, Paint(player));

        // A random car draws one colour, naming the body material B plus the colour and the other
        // parts C plus it; a further step keeps the same materials.
        Random.InitState(3);
        TextureChanger ai = Make<TextureChanger>();
        ai.RandomTexture = true;
        foreach (GameObject part in new[] { ai.CarBody, ai.CarComponents, ai.Mudguard, ai.Mudguard1 }) part.AddComponent<MeshRenderer>();
        Host.Step();
        Material[] drawn = Paint(ai);
        string colour = drawn[0].name.Substring(1);
        Assert.Equal(new[] { "B", "C", "C", "C" }.Select(p => p + colour), drawn.Select(m => m.name));
        Host.Step();
        Assert.Equal(drawn, Paint(ai));
    }

    /// <summary>
    /// Collects the renderer materials of the body, the components and both mudguards, in that
    /// order.
    /// </summary>
    static Material[] Paint(TextureChanger car) =>
        new[] { car.CarBody, car.CarComponents, car.Mudguard, car.Mudguard1 }.Select(p => p.GetComponent<MeshRenderer>().material).ToArray();

    [Fact]
    public void AICarsAreSetUpUnderEachPositionDestroyedAndToggled()
    {
        // SetUpCars parents one AI car under each position, in order, and DestroyCars removes them
        // by the next step.
        MultiplayerManager manager = Grid(3);
        manager.SetUpCars();
        List<GameObject> cars = AICars(manager);
        Assert.Equal(manager.CarPositions, cars.Select(c => c.transform.parent));
        Host.Step();
        Assert.Equal(3, AICars(manager).Count);
        manager.DestroyCars();
        Host.Step();
        Assert.Empty(AICars(manager));

        // AICarActivator copies the toggle into the AI cars object: off while the toggle is unset,
        // on once it is set.
        ExperimentalControls controls = Make<ExperimentalControls>();
        controls.AICarActivator();
        Assert.False(controls.AICars.activeSelf);
        controls.AICarToggle.isOn = true;
        controls.AICarActivator();
        Assert.True(controls.AICars.activeSelf);
    }
}
