/*
 * Runs the in-game shop for car paints and times of day, where each item is bought once with coins
 * and its ownership is saved in PlayerPrefs. RefreshStore is the hub: it reapplies the saved paint
 * and time, then sets each owned flag and button label from its saved key, and it runs on start
 * and after every purchase. BuyPaint and BuyTime each handle one button press. A press on an
 * unowned item the player can afford buys it, and a press on an owned item equips it and saves the
 * choice. Buying does not equip, so an item is put on only by a later press, and a rewarded ad
 * adds AdWatchReward coins once it finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;


public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Owned flags, filled by RefreshStore from the PlayerPrefs key of the same name; BuyPaint
    /// reads them to choose between buying and equipping.
    /// </summary>
    public bool CarPaintRed;
    public bool CarPaintBlue;
    public bool CarPaintGreen;
    public bool CarPaintYellow;
    public bool CarPaintWhite;
    public bool CarPaintBlack;
    public bool CarPaintPink;
    public bool CarPaintOrange;
    public bool CarPaintRainbow;

    /// <summary>
    /// Owned flags for the times of day, filled by RefreshStore from the keys DayTime, SunsetTime
    /// and NightTime.
    /// </summary>
    public bool TimeDay;
    public bool TimeSunset;
    public bool TimeNight;

    /// <summary>
    /// Button labels that RefreshStore sets to Use for an owned item or to the price for an unowned
    /// one.
    /// </summary>
    public Text BuyRedPaintText;
    public Text BuyBluePaintText;
    public Text BuyGreenPaintText;
    public Text BuyYellowPaintText;
    public Text BuyWhitePaintText;
    public Text BuyBlackPaintText;
    public Text BuyPinkPaintText;
    public Text BuyOrangePaintText;
    public Text BuyRainbowPaintText;

    public Text BuyTimeDayText;
    public Text BuyTimeSunsetText;
    public Text BuyTimeNightText;

    /// <summary>
    /// Prices in coins, set in the Inspector; a purchase goes through when GameController.Coins is
    /// at least the price, so a balance equal to the price is enough.
    /// </summary>
    public int RedPrice;
    public int BluePrice;
    public int GreenPrice;
    public int YellowPrice;
    public int WhitePrice;
    public int BlackPrice;
    public int PinkPrice;
    public int OrangePrice;
    public int RainbowPrice;

    public int DayPrice;
    public int SunsetPrice;
    public int NightPrice;

    /// <summary>
    /// Sun is rotated to one of these Euler angles whenever a time is applied, either from BuyTime
    /// or from RefreshStore.
    /// </summary>
    public GameObject Sun;
    public Vector3 Day;
    public Vector3 Sunset;
    public Vector3 Night;

    /// <summary>
    /// CarLights is switched off for Day and on for Sunset and Night; LightsOn is static, so it
    /// mirrors that choice for other code that has no reference to this shop.
    /// </summary>
    public GameObject CarLights;
    public static bool LightsOn;

    /// <summary>
    /// Copied into GameController.CoinsAwardedTimeBonusMultiplier when a time is applied; the race
    /// controller multiplies its 2500 base reward by that value.
    /// </summary>
    public float DayMultiplier;
    public float SunsetMultiplier;
    public float NightMultiplier;

    /// <summary>
    /// Only a display copy of the saved coin total; purchases check GameController.Coins instead.
    /// </summary>
    private float Coins;
    public Text TotalCoinsText;

    /// <summary>
    /// Coins granted after a rewarded ad finishes, and also shown in the ad button label.
    /// </summary>
    public int AdWatchReward;

    public Text WatchAdButtonText;
    public Button WatchAdButton;

    /// <summary>
    /// RefreshStore runs first so the default items are granted and the saved paint and time are
    /// applied before the coin total is shown.
    /// </summary>
    private void Start()
    {
        RefreshStore();
        GetCoins();
    }
    /// <summary>
    /// Expects one of Red, Blue, Green, White, Yellow, Black, Pink, Orange or Rainbow, matched
    /// exactly; any other string changes nothing except re-saving the current color and refreshing
    /// the coin label. Each block either buys or equips, never both in one press: after a purchase
    /// RefreshStore sets the owned flag, but the equip branch is an else and is skipped, so the
    /// player presses again to use the paint.
    /// </summary>
    public void BuyPaint(string color)
    {
        if (color == "Red" && !CarPaintRed && GameController.Coins >= RedPrice)
        {
            // Passes the negated price to GameController.UpdateCoins; the key saved below marks
            // the paint as owned, so RefreshStore turns its label into Use.
            GameController.UpdateCoins(-RedPrice);

            PlayerPrefs.SetInt("CarPaintRed", 1);
            // RefreshStore also resets TextureChanger.color to the saved current color, so the old
            // paint stays on after a purchase.
            RefreshStore();
            // The analytics label is a display name and can differ from the color key, as the
            // White, Yellow and Orange blocks below show.
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Classic Red" }
            });
        }
        else if (color == "Red" && CarPaintRed)
        {
            // Equipping only sets the shared color string; the save that follows persists it.
            TextureChanger.color = "red";
        }

        if (color == "Blue" && !CarPaintBlue && GameController.Coins >= BluePrice)
        {
            GameController.UpdateCoins(-BluePrice);

            PlayerPrefs.SetInt("CarPaintBlue", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Blue" }
            });
        }
        else if (color == "Blue" && CarPaintBlue)
        {
            TextureChanger.color = "blue";
        }

        if (color == "Green" && !CarPaintGreen && GameController.Coins >= GreenPrice)
        {
            GameController.UpdateCoins(-GreenPrice);

            PlayerPrefs.SetInt("CarPaintGreen", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Green" }
            });
        }
        else if (color == "Green" && CarPaintGreen)
        {
            TextureChanger.color = "green";
        }

        PlayerPrefs.SetString("CurrentCarPaintColor", TextureChanger.color);

        GetCoins();

        if (color == "White" && !CarPaintWhite && GameController.Coins >= WhitePrice)
        {
            GameController.UpdateCoins(-WhitePrice);

            PlayerPrefs.SetInt("CarPaintWhite", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Silver" }
            });
        }
        else if (color == "White" && CarPaintWhite)
        {
            TextureChanger.color = "white";
        }

        if (color == "Yellow" && !CarPaintYellow && GameController.Coins >= YellowPrice)
        {
            GameController.UpdateCoins(-YellowPrice);

            PlayerPrefs.SetInt("CarPaintYellow", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Millionaire's Golden Car" }
            });
        }
        else if (color == "Yellow" && CarPaintYellow)
        {
            TextureChanger.color = "yellow";
        }

        if (color == "Black" && !CarPaintBlack && GameController.Coins >= BlackPrice)
        {
            GameController.UpdateCoins(-BlackPrice);

            PlayerPrefs.SetInt("CarPaintBlack", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Black" }
            });
        }
        else if (color == "Black" && CarPaintBlack)
        {
            TextureChanger.color = "black";
        }

        if (color == "Pink" && !CarPaintPink && GameController.Coins >= PinkPrice)
        {
            GameController.UpdateCoins(-PinkPrice);

            PlayerPrefs.SetInt("CarPaintPink", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Pink" }
            });
        }
        else if (color == "Pink" && CarPaintPink)
        {
            TextureChanger.color = "pink";
        }

        if (color == "Orange" && !CarPaintOrange && GameController.Coins >= OrangePrice)
        {
            GameController.UpdateCoins(-OrangePrice);

            PlayerPrefs.SetInt("CarPaintOrange", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Bronze" }
            });
        }
        else if (color == "Orange" && CarPaintOrange)
        {
            TextureChanger.color = "orange";
        }

        if (color == "Rainbow" && !CarPaintRainbow && GameController.Coins >= RainbowPrice)
        {
            GameController.UpdateCoins(-RainbowPrice);

            PlayerPrefs.SetInt("CarPaintRainbow", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Paint", "Rainbow" }
            });
        }
        else if (color == "Rainbow" && CarPaintRainbow)
        {
            TextureChanger.color = "rainbow";
        }

        // Saves whatever color is current, including one restored by RefreshStore after a
        // purchase, so the next RefreshStore restores the same paint.
        PlayerPrefs.SetString("CurrentCarPaintColor", TextureChanger.color);

        // Refreshes the shown total after any spend.
        GetCoins();
    }


    /// <summary>
    /// Follows the same buy-or-equip pattern as BuyPaint for Day, Sunset and Night. Equipping
    /// rotates the sun, sets the car lights and LightsOn, sets the coin multiplier and saves the
    /// choice under CurrentTime. Unlike BuyPaint, it does not refresh the coin label after a
    /// purchase.
    /// </summary>
    public void BuyTime(string time)
    {
        if (time == "Day" && !TimeDay && GameController.Coins >= DayPrice)
        {
            GameController.UpdateCoins(-DayPrice);

            PlayerPrefs.SetInt("DayTime", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Time", "Day" }
            });
        }
        else if (time == "Day" && TimeDay)
        {
            // These four settings must stay in step with the Day branch of RefreshStore, which
            // applies them again whenever the saved time is reloaded.
            Sun.transform.rotation = Quaternion.Euler(Day);
            CarLights.SetActive(false);
            LightsOn = false;
            GameController.CoinsAwardedTimeBonusMultiplier = DayMultiplier;

            PlayerPrefs.SetString("CurrentTime", "Day");
        }

        if (time == "Sunset" && !TimeSunset && GameController.Coins >= SunsetPrice)
        {
            GameController.UpdateCoins(-SunsetPrice);

            PlayerPrefs.SetInt("SunsetTime", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Time", "Sunset" }
            });
        }
        else if (time == "Sunset" && TimeSunset)
        {
            Sun.transform.rotation = Quaternion.Euler(Sunset);
            CarLights.SetActive(true);
            LightsOn = true;
            GameController.CoinsAwardedTimeBonusMultiplier = SunsetMultiplier;

            PlayerPrefs.SetString("CurrentTime", "Sunset");
        }

        if (time == "Night" && !TimeNight && GameController.Coins >= NightPrice)
        {
            GameController.UpdateCoins(-NightPrice);

            PlayerPrefs.SetInt("NightTime", 1);
            RefreshStore();
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Time", "Night" }
            });
        }
        else if (time == "Night" && TimeNight)
        {
            Sun.transform.rotation = Quaternion.Euler(Night);
            CarLights.SetActive(true);
            LightsOn = true;
            GameController.CoinsAwardedTimeBonusMultiplier = NightMultiplier;

            PlayerPrefs.SetString("CurrentTime", "Night");
        }
    }
    /// <summary>
    /// Rebuilds the shop state from PlayerPrefs: it first reapplies the saved paint and time, then
    /// sets each owned flag and label. Red paint and Day time are written as owned whenever their
    /// keys are missing, so every player has them without paying and their labels always read Use.
    /// Apart from granting those two, it only reads ownership keys.
    /// </summary>
    public void RefreshStore()
    {
        WatchAdButtonText.text = "Watch To Get " + AdWatchReward + " Coins";
        TextureChanger.color = PlayerPrefs.GetString("CurrentCarPaintColor");
        // When no time has been saved, none of the three branches match, so the sun, lights and
        // multiplier keep the values they already had.
        if (PlayerPrefs.GetString("CurrentTime") == "Day")
        {
            Sun.transform.rotation = Quaternion.Euler(Day);
            CarLights.SetActive(false);
            LightsOn = false;
            GameController.CoinsAwardedTimeBonusMultiplier = DayMultiplier;
        }
        if (PlayerPrefs.GetString("CurrentTime") == "Sunset")
        {
            Sun.transform.rotation = Quaternion.Euler(Sunset);
            CarLights.SetActive(true);
            LightsOn = true;
            GameController.CoinsAwardedTimeBonusMultiplier = SunsetMultiplier;
        }
        if (PlayerPrefs.GetString("CurrentTime") == "Night")
        {
            Sun.transform.rotation = Quaternion.Euler(Night);
            CarLights.SetActive(true);
            LightsOn = true;
            GameController.CoinsAwardedTimeBonusMultiplier = NightMultiplier;
        }
        

        // The else branch grants red paint, so the Buy label with RedPrice is never shown.
        if (PlayerPrefs.GetInt("CarPaintRed") == 1)
        {
            CarPaintRed = true;
            BuyRedPaintText.text = "Use";
        }
        else
        {
            PlayerPrefs.SetInt("CarPaintRed", 1);
            CarPaintRed = true;
            BuyRedPaintText.text = "Use";
        }

        if (PlayerPrefs.GetInt("CarPaintBlue") == 1)
        {
            CarPaintBlue = true;
            BuyBluePaintText.text = "Use";
        }
        else
        {
            CarPaintBlue = false;
            BuyBluePaintText.text = "Buy: " + BluePrice + " Coins";
        }

        if (PlayerPrefs.GetInt("CarPaintGreen") == 1)
        {
            CarPaintGreen = true;
            BuyGreenPaintText.text = "Use";
        }
        else
        {
            CarPaintGreen = false;
            BuyGreenPaintText.text = "Buy: " + GreenPrice + " Coins";
        }

        if (PlayerPrefs.GetInt("CarPaintYellow") == 1)
        {
            CarPaintYellow = true;
            BuyYellowPaintText.text = "Use";
        }
        else
        {
            CarPaintYellow = false;
            BuyYellowPaintText.text = "Buy: " + YellowPrice + " Coins";
        }

        if (PlayerPrefs.GetInt("CarPaintWhite") == 1)
        {
            CarPaintWhite = true;
            BuyWhitePaintText.text = "Use";
        }
        else
        {
            CarPaintWhite = false;
            BuyWhitePaintText.text = "Buy: " + WhitePrice + " Coins";
        }

        if (PlayerPrefs.GetInt("CarPaintBlack") == 1)
        {
            CarPaintBlack = true;
            BuyBlackPaintText.text = "Use";
        }
        else
        {
            CarPaintBlack = false;
            BuyBlackPaintText.text = "Buy: " + BlackPrice + " Coins";
        }

        if (PlayerPrefs.GetInt("CarPaintPink") == 1)
        {
            CarPaintPink = true;
            BuyPinkPaintText.text = "Use";
        }
        else
        {
            CarPaintPink = false;
            BuyPinkPaintText.text = "Buy: " + PinkPrice + " Coins";
        }

        if (PlayerPrefs.GetInt("CarPaintOrange") == 1)
        {
            CarPaintOrange= true;
            BuyOrangePaintText.text = "Use";
        }
        else
        {
            CarPaintOrange = false;
            BuyOrangePaintText.text = "Buy: " + OrangePrice + " Coins";
        }

        if (PlayerPrefs.GetInt("CarPaintRainbow") == 1)
        {
            CarPaintRainbow = true;
            BuyRainbowPaintText.text = "Use";
        }
        else
        {
            CarPaintRainbow = false;
            BuyRainbowPaintText.text = "Buy: " + RainbowPrice + " Coins";
        }


        // Day time is granted the same way as red paint.
        if (PlayerPrefs.GetInt("DayTime") == 1)
        {
            TimeDay = true;
            BuyTimeDayText.text = "Use";
        }
        else
        {
            PlayerPrefs.SetInt("DayTime", 1);
            TimeDay = true;
            BuyTimeDayText.text = "Use";
        }

        if (PlayerPrefs.GetInt("SunsetTime") == 1)
        {
            TimeSunset = true;
            BuyTimeSunsetText.text = "Use";
        }
        else
        {
            TimeSunset = false;
            BuyTimeSunsetText.text = "Buy: " + SunsetPrice + " Coins";
        }

        if (PlayerPrefs.GetInt("NightTime") == 1)
        {
            TimeNight = true;
            BuyTimeNightText.text = "Use";
        }
        else
        {
            TimeNight = false;
            BuyTimeNightText.text = "Buy: " + NightPrice + " Coins";
        }
    }

    /// <summary>
    /// Reads the total from the Coins key in PlayerPrefs rather than from GameController, so the
    /// label changes only when that key changes.
    /// </summary>
    public void GetCoins()
    {
        Coins = PlayerPrefs.GetFloat("Coins");

        TotalCoinsText.text = "Coins: " + Coins;
    }

    /// <summary>
    /// Asks for the rewardedVideo placement and hands the outcome to HandleShowResult, which pays
    /// the reward.
    /// </summary>
    public void ShowRewardedAd()
    {
        // Turns the button off first so repeated taps cannot queue several ads. HandleShowResult
        // turns it back on, or the request below when no ad is ready.
        WatchAdButton.interactable = false;
        Analytics.CustomEvent("Shop", new Dictionary<string, object>
            {
                { "Advertisement Request", "Rewarded Request" }
            });
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Analytics.CustomEvent("Shop", new Dictionary<string, object>
                {
                    { "Advertisement Request", "Fail" }
                });
            WatchAdButton.interactable = true;
        }
        // Runs before the ad result comes back, so HandleShowResult shows the reward once paid.
        GetCoins();
    }

    /// <summary>
    /// Only a finished ad pays AdWatchReward; a skipped or failed ad just makes the button usable
    /// again. Each listed case turns the button back on.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameController.UpdateCoins(AdWatchReward);
                GetCoins();
                WatchAdButton.interactable = true;
                break;
            case ShowResult.Skipped:
                WatchAdButton.interactable = true;
                break;
            case ShowResult.Failed:
                WatchAdButton.interactable = true;
                break;
        }
    }
}
