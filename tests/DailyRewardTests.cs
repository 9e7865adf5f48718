/*
 * Drives the daily reward panel through the time service: a first start offers the day-one reward
 * and hides the panel. Moving the saved claim date back decides whether the next start continues
 * the streak or begins it again. A port with nothing listening checks that the game still starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyRewardTests : GameTest
{
    /// <summary>
    /// Writes the claim date as if the last reward had been taken that long ago, so the next Start
    /// compares the time service's answer against it.
    /// </summary>
    static void SavedDateBack(TimeSpan back)
    {
        PlayerPrefs.SetString("DAILY_REWARD_DATE", (DateTime.Now - back).ToString());
    }

    [Fact]
    public void FirstStartOffersTheRewardWithoutThePanelAndTheSameDayShowsTheTimer()
    {
        Assert.True(Shown("Collect"));
        Assert.False(Shown("Gifts"));
        Assert.Equal(new[] { "today", "tomorrow", "", "", "" }, Array.ConvertAll(Engine.Find("DailyRewards")[0].GetComponent<DailyRewards>().dayTexts, t => t.text));
        string screen = Run("click DailyRewards GetReward");
        Assert.Equal(30, Crystals);
        Assert.Contains("CrystalsInMenu: 30", screen);
        Assert.Contains("Timer: 24h:0m", screen);
        Assert.False(Shown("Collect"));

        Start();
        Assert.True(Shown("Timer"));
        Assert.False(Shown("Collect"));
        Assert.False(Shown("Gifts"));
    }

    [Fact]
    public void NextDayOpensTheGiftsWithTheStreakAndTwoDaysLaterItStartsAgain()
    {
        Run("click DailyRewards GetReward");
        // Thirty hours back is past one day but short of two, so the streak moves on to Day2,
        // which pays 75.
        SavedDateBack(TimeSpan.FromHours(30));
        Start();
        Assert.True(Shown("Gifts"));
        Assert.Equal("today", The<Text>("Day2").text);
        Run("click DailyRewards GetReward", "wait 1");
        Assert.Equal(30 + 75, Crystals);
        Assert.False(Shown("Gifts"));

        SavedDateBack(TimeSpan.FromDays(3));
        Start();
        Assert.Equal("today", The<Text>("Day1").text);
        Run("click DailyRewards GetReward");
        Assert.Equal(30 + 75 + 30, Crystals);
    }

    [Fact]
    public void WithTheServiceDownTheGameStillStartsAndPrintsTheError()
    {
        string start = Start("http://127.0.0.1:" + FreePort() + "/getdate.php");
        Assert.Contains("FormatException in DailyRewards coroutine", start);
        Assert.Contains("HighScore: 0", start);
        Assert.Contains("activity UShowInterstitialAd(1)", Run("click GameManager StartGame"));
    }
}
