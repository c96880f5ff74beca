using System.Linq;
using Google.Android.PerformanceTuner;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void LoadingScreenShowsAnImageStartsTheTunerAndLoadsTheNextScene()
    {
        Startup startup = Make<Startup>();
        startup.Images.AddRange(new[] { new Sprite(), new Sprite() });
        // The first step shows an image and starts the tuner but loads nothing; the scene load
        // comes on the next step.
        Host.Step();
        Assert.Contains(startup.LoadingImage.sprite, startup.Images);
        // The tuner is held in a non-public field, so it is read by reflection.
        AndroidPerformanceTuner<FidelityParams, Annotation> tuner = (AndroidPerformanceTuner<FidelityParams, Annotation>)typeof(Startup)
            .GetField("tuner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(startup);
        Assert.True(tuner.Started);
        Assert.Equal(new byte[] { 0x10, 0x01 }, tuner.FidelityParameters);
        Assert.Equal(-1, Host.LoadedScene);
        Host.Step();
        Assert.Equal(1, Host.LoadedScene);

        // A stored "Tutorial Complete" of 2 sends the loading screen to scene 2 instead of 1.
        PlayerPrefs.SetInt("Tutorial Complete", 2);
        Make<Startup>().Images.Add(new Sprite());
        Host.Step();
        Host.Step();
        Assert.Equal(2, Host.LoadedScene);
    }

    static ShopManager Shop()
    {
        ShopManager shop = Make<ShopManager>();
        shop.BluePrice = 1000;
        shop.SunsetPrice = 3000;
        shop.SunsetMultiplier = 2;
        shop.Sunset = new Vector3(10, 0, 0);
        shop.AdWatchReward = 400;
        Host.Step();
        return shop;
    }

    [Fact]
    public void PaintIsBoughtWhenCoinsCoverItThenPutOn()
    {
        ShopManager shop = Shop();
        Assert.Equal("Use", shop.BuyRedPaintText.text);
        Assert.Equal("Buy: 1000 Coins", shop.BuyBluePaintText.text);
        // 999 is one coin short of BluePrice, so nothing is spent and nothing is recorded.
        GameController.UpdateCoins(999);
        shop.BuyPaint("Blue");
        Assert.Equal(999, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("CarPaintBlue"));

        // With exactly 1000 coins the purchase goes through and leaves 0.
        GameController.UpdateCoins(1);
        shop.BuyPaint("Blue");
        Assert.Equal(0, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarPaintBlue"));
        Assert.Equal("Use", shop.BuyBluePaintText.text);
        Assert.Equal("Coins: 0", shop.TotalCoinsText.text);
        // Calling BuyPaint for paint already owned puts it on; the colour is stored in lower case.
        shop.BuyPaint("Blue");
        Assert.Equal("blue", TextureChanger.color);
        Assert.Equal("blue", PlayerPrefs.GetString("CurrentCarPaintColor"));
        shop.BuyPaint("Red");
        Assert.Equal("red", TextureChanger.color);
    }

    [Fact]
    public void TimeOfDayIsBoughtPutOnAndItsMultiplierAppliedToTheRace()
    {
        ShopManager shop = Shop();
        Assert.Equal("Use", shop.BuyTimeDayText.text);
        GameController.UpdateCoins(3000);
        // The first call buys Sunset for 3000 coins; the second call puts it on.
        shop.BuyTime("Sunset");
        Assert.Equal("Use", shop.BuyTimeSunsetText.text);
        Assert.Equal(0, PlayerPrefs.GetFloat("Coins"));
        shop.BuyTime("Sunset");
        Assert.Equal(2, GameController.CoinsAwardedTimeBonusMultiplier);
        Assert.Equal(Quaternion.Euler(shop.Sunset), shop.Sun.transform.rotation);
        Assert.True(shop.CarLights.activeSelf);
        Assert.True(ShopManager.LightsOn);
        Assert.Equal("Sunset", PlayerPrefs.GetString("CurrentTime"));
        // Going back to Day turns the car lights off again.
        shop.BuyTime("Day");
        Assert.False(ShopManager.LightsOn);
        Assert.Equal(Quaternion.Euler(shop.Day), shop.Sun.transform.rotation);

        // RefreshStore reads CurrentTime back from PlayerPrefs and reapplies its lights.
        PlayerPrefs.SetString("CurrentTime", "Sunset");
        shop.RefreshStore();
        Assert.True(shop.CarLights.activeSelf);
        GameController game = Make<GameController>();
        Host.Step();
        game.FinishLine.SetActive(false);
        Host.Step();
        // With multiplier 2 and an immediate finish, this is 2 × 2500 base plus the 1000 first
        // personal record bonus, which is not doubled here.
        Assert.Equal("Coins " + (2 * 2500 + 1000), game.CoinsText.text);
    }

    [Fact]
    public void RewardedAdPaysWhenFinishedAndFailsWhenNoneIsReady()
    {
        ShopManager shop = Shop();
        // With no ad ready, "Fail" is reported and the button stays usable.
        shop.ShowRewardedAd();
        Assert.True(shop.WatchAdButton.interactable);
        Assert.Equal("Fail", Sent("Shop", "Advertisement Request"));

        Host.AdReady = true;
        Host.AdResult = UnityEngine.Advertisements.ShowResult.Finished;
        shop.ShowRewardedAd();
        Assert.True(shop.WatchAdButton.interactable);
        Assert.Equal(400, PlayerPrefs.GetFloat("Coins"));
        // A skipped ad leaves the 400 coins from the finished one unchanged.
        Host.AdResult = UnityEngine.Advertisements.ShowResult.Skipped;
        shop.ShowRewardedAd();
        Assert.True(shop.WatchAdButton.interactable);
        Assert.Equal(400, PlayerPrefs.GetFloat("Coins"));
    }

    [Fact]
    public void FeedbackSendsByType()
    {
        Feedback feedback = Make<Feedback>();
        feedback.Title.text = "Brakes";
        feedback.Description.text = "too soft";
        // Type 1 sends "Report A Problem" and 0 sends "Update Idea". Type 2 sends nothing, so only
        // two events exist at the end.
        feedback.Type.value = 1;
        feedback.Submit();
        Assert.Equal("Brakes - too soft", Sent("Feedback", "Report A Problem"));
        feedback.Type.value = 0;
        feedback.Submit();
        Assert.Equal("Brakes - too soft", Sent("Feedback", "Update Idea"));
        feedback.Type.value = 2;
        feedback.Submit();
        Assert.Equal(2, Host.Events.Count);
    }

    [Fact]
    public void FramesPerSecondShowsSmoothedTimeAndAverage()
    {
        FramesPerSecond fps = Make<FramesPerSecond>();
        // The expected figures fit a frame time that moves a tenth of the way toward each 20 ms
        // frame: 0.1 × 20 = 2.0 ms, then 2.0 + 0.1 × 18 = 3.8 ms.
        Host.Step(0.02f);
        Assert.Equal("1920 x 1080", Sent("Device", "Screen"));
        Assert.Equal("2.0 ms (500 fps)", fps.FPSDisplay.text);
        Host.Step(0.02f);
        // 382 is the rounded mean of 500 and about 263 fps (1 / 3.8 ms).
        Assert.Equal("3.8 ms (382 fps)", fps.FPSDisplay.text);
        // With counting off, the shown time still moves (5.4 ms) but the average stays at 382.
        FramesPerSecond.CountFPS(false);
        Host.Step(0.02f);
        Assert.Equal("5.4 ms (382 fps)", fps.FPSDisplay.text);
        fps.SendFPS();
        Assert.Equal(382f, Sent("Preformance Report", "Frames Per Second"));
        // After the reset the average restarts from a single sample: 1 / 6.9 ms ≈ 145.
        fps.ResetCounting();
        FramesPerSecond.CountFPS(true);
        Host.Step(0.02f);
        Assert.Equal("6.9 ms (145 fps)", fps.FPSDisplay.text);
    }

    [Fact]
    public void EscapePausesAndSettersSetTimeAndVolume()
    {
        QuitOnESC pause = Make<QuitOnESC>();
        pause.PausePanel.SetActive(false);
        Host.Step();
        Assert.False(pause.PausePanel.activeSelf);
        // Holding escape opens the pause panel, sets the time scale to 0 and mutes the audio.
        Host.HeldKeys.Add("escape");
        Host.Step();
        Assert.True(pause.PausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Make<SetTimeScale>().TimeScale(1);
        Make<SetVolume>().Volume(0.5f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void SensitivityIsStoredReadAndReset()
    {
        SensitivityController sensitivity = Make<SensitivityController>();
        sensitivity.DefaultSensitivity = 0.6f;
        Host.Step();
        Assert.Equal(0.6f, sensitivity.SensitivitySlider.value);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("Sensitivity"));
        sensitivity.SensitivitySlider.value = 0.9f;
        sensitivity.ValueChangeCheck();
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("Sensitivity"));

        SensitivityController later = Make<SensitivityController>();
        Host.Step();
        Assert.Equal(0.9f, later.SensitivitySlider.value);

        ResetSettings reset = Make<ResetSettings>();
        reset.DefaultSensitivity = 0.6f;
        reset.SettingsReset();
        Assert.Equal(0.6f, reset.SensitivitySlider.value);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("Sensitivity"));

        // A stored sensitivity of 0 counts as unset, so the default is used.
        PlayerPrefs.SetFloat("Sensitivity", 0);
        SensitivityController zero = Make<SensitivityController>();
        zero.DefaultSensitivity = 0.6f;
        Host.Step();
        Assert.Equal(0.6f, zero.SensitivitySlider.value);
    }

    [Fact]
    public void VotingNotifiesRecordsAndHidesOnLaterVisits()
    {
        VotingManager voting = Make<VotingManager>();
        voting.VoteTitle = "Night map";
        voting.VotingNotification.SetActive(false);
        Host.Step();
        Assert.True(voting.VotingNotification.activeSelf);
        Assert.True(voting.LikeButton.activeSelf);
        // Vote 1 is sent as "Like". Vote 5 sends nothing but is still recorded.
        voting.Voted(1);
        Assert.Equal("Like", Sent("Voting", "Night map"));
        Assert.False(voting.LikeButton.activeSelf);
        Assert.True(voting.VotedText.activeSelf);

        // A later visit with the same title reads the stored vote and hides the notification and
        // the buttons.
        VotingManager later = Make<VotingManager>();
        later.VoteTitle = "Night map";
        Host.Step();
        Assert.False(later.VotingNotification.activeSelf);
        Assert.False(later.DislikeButton.activeSelf);
        Assert.True(later.VotedText.activeSelf);

        voting.VoteTitle = "Snow map";
        voting.Voted(5);
        Assert.Null(Sent("Voting", "Snow map"));
        Assert.Equal(1, PlayerPrefs.GetFloat("Voting - Snow map"));
    }

    [Fact]
    public void RecommendationShowsAGameAndOpensItsURL()
    {
        RecomendationEvents recommendation = Make<RecomendationEvents>();
        recommendation.Go2GalaxyIcon = new Sprite();
        Host.Step();
        string[] ids = { "Go 2 Galaxy:Go2Galaxy", "Maze Fun:MazeFun", "Incredible Math:incrediblemath" };
        // Twelve draws give each of the three games a good chance to come up. Each opened URL must
        // end with the id of the game shown.
        for (int i = 0; i < 12; i++)
        {
            recommendation.ReloadRecommendation();
            recommendation.OpenRecomendationURL();
            string id = ids.Single(g => g.StartsWith(recommendation.GameTitle.text + ":")).Split(':')[1];
            Assert.EndsWith("." + id, Host.OpenedUrls.Last());
        }
        recommendation.RecomendationClose();
        Assert.Equal("Closed", Sent("Shop", "Recomendation Result"));
        recommendation.RecomendationDownload();
        Assert.Equal("Download Button Clicked", Sent("Shop", "Recomendation Result"));
    }

    [Fact]
    public void TipVersionScenesQuitAndCoinPurchase()
    {
        RandomTextSetter tip = Make<RandomTextSetter>();
        tip.RandomTexts.AddRange(new[] { "Brake early", "Mind the snow" });
        GetApplicationVersion version = Make<GetApplicationVersion>();
        Host.Step();
        Assert.Contains(tip.RandomText.text, tip.RandomTexts);
        Assert.Equal("Application Version : " + Application.version, version.VersionText.text);

        IAPmanager purchases = Make<IAPmanager>();
        // Negative amounts are taken off: 5000 − 1500 = 3500.
        purchases.UpdateCoins(5000);
        purchases.UpdateCoins(-1500);
        Assert.Equal(3500, PlayerPrefs.GetFloat("Coins"));

        Make<LoadScene>().Load(3);
        Assert.Equal(3, Host.LoadedScene);
        // Loading a scene removes every object.
        Assert.Empty(Host.Objects);
        Make<QuitOnClick>().Quit();
        Assert.True(Host.QuitAsked);
    }

    [Fact]
    public void FidelityAndAnnotationMessagesWriteParseAndMerge()
    {
        FidelityParams fidelity = new FidelityParams { Level = 5 };
        Assert.Equal(new byte[] { 0x08, 0x05 }, fidelity.ToByteArray());
        fidelity.Shadows = Shadows.Hard;
        Assert.Equal(fidelity, FidelityParams.Parser.ParseFrom(fidelity.ToByteArray()));
        // MergeFrom keeps Level 2 because the merged-in message leaves Level unset.
        FidelityParams merged = new FidelityParams { Level = 2 };
        merged.MergeFrom(new FidelityParams { Shadows = Shadows.No });
        Assert.Equal(new FidelityParams { Level = 2, Shadows = Shadows.No }, merged);

        Annotation annotation = new Annotation { LoadingState = LoadingState.Loading, Scene = LoadingState.NotLoading };
        Assert.Equal(new byte[] { 0x08, 0x02, 0x10, 0x01 }, annotation.ToByteArray());
        Assert.Equal(annotation, Annotation.Parser.ParseFrom(annotation.ToByteArray()));
        Annotation partial = new Annotation { Scene = LoadingState.Loading };
        partial.MergeFrom(new Annotation { LoadingState = LoadingState.NotLoading });
        Assert.Equal(new Annotation { LoadingState = LoadingState.NotLoading, Scene = LoadingState.Loading }, partial);
        // Field names come back in declaration order.
        Assert.Equal(new[] { "loading_state", "scene" }, Annotation.Descriptor.Fields.InDeclarationOrder().Select(f => f.Name));
        Assert.Equal("SHADOWS_NO", DevTuningforkReflection.Descriptor.FindTypeByName<Google.Protobuf.Reflection.EnumDescriptor>("Shadows").FindValueByNumber((int)Shadows.No).Name);
    }
}
