/*
 * Checks the menu after a start: the score, crystal and music displays, the shop and its skin
 * purchases, the free-coins video, the ad calls the activity prints, and the channel-specific ad
 * setup. Each test reads the printed screen or objects found by name. A Start() in the middle of a
 * test plays a second launch on the same saved profile.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartShowsTheMenuAndIconsWithCrystalsOnlyOnBlocks()
    {
        string screen = Program.ScreenText();
        Assert.Contains("HighScore: 0 | CrystalsInMenu: 0 | MusicButton: <MusicOn>", screen);
        Assert.Contains("icon0: <IconRound> | icon1: <IconSquare>", screen);
        Assert.All(Engine.Find("Crystal(Clone)"), c => Assert.Equal("Block", c.transform.parent.name));
    }

    [Fact]
    public void MusicButtonSwitchesAndTheNextStartKeepsIt()
    {
        Assert.Contains("MusicButton: <MusicOff>", Run("click Main OnMusicButton"));
        Assert.True(The<AudioSource>("Music").mute);
        // Start() returns what the relaunch printed, so the saved mute state shows up there
        // without another command.
        Assert.Contains("MusicButton: <MusicOff>", Start());
        Assert.Contains("MusicButton: <MusicOn>", Run("click Main OnMusicButton"));
    }

    [Fact]
    public void ShopOpensAndCloses()
    {
        Run("click Main OpenShop", "wait 1");
        Assert.True(Shown("ShopUI"));
        Assert.False(Shown("MenuUI"));
        Run("click Main CloseShop", "wait 1");
        Assert.False(Shown("ShopUI"));
        Assert.True(Shown("MenuUI"));
    }

    [Fact]
    public void TooFewCrystalsFlashThePriceAndOpenFreeCoins()
    {
        // A fresh profile has zero crystals, so buying Ball1 fails: its price text turns away from
        // white and FreeCoins opens while the ball keeps Ball0. One second later the colour is
        // white again.
        Run("click Main OpenShop", "click Ball1 SetBuySkin");
        Assert.True(Shown("FreeCoins"));
        Assert.NotEqual(Color.white, The<Text>("Ball1").color);
        Assert.Equal("Ball0", Material("Player"));
        Run("wait 1");
        Assert.Equal(Color.white, The<Text>("Ball1").color);
    }

    [Fact]
    public void SkinsArePaidForOnceAndWorn()
    {
        // The 300 is set before Start() so the menu reads it. The second Ball1 click only wears
        // the owned skin, so 100 is spent once and the price text is cleared. Map1 then takes 150,
        // which leaves 50.
        PlayerPrefs.SetInt(Main._crystals, 300);
        Start();
        Run("click Main OpenShop", "click Ball1 SetBuySkin", "click Ball0 SetBuySkin", "click Ball1 SetBuySkin");
        Assert.Equal(200, Crystals);
        Assert.Equal(string.Empty, The<Text>("Ball1").text);
        Assert.Equal("Ball1", Material("Player"));
        Assert.Contains("CrystalsInShop: 50", Run("click Map1 SetBuySkin"));
        Assert.All(Engine.Find("Block"), b => Assert.Equal("Map1", b.GetComponent<Renderer>().material.name));
        Start();
        Assert.Equal("Map1", Material("Block"));
        Assert.Equal("Ball1", Material("Player"));
    }

    [Fact]
    public void FreeCoinsVideoGivesFiftyOnceAlsoAfterNewGame()
    {
        // The video pays 50 and hides FreeCoins. After NewGame the offer comes back and pays
        // again, so the balance is 50 + 50 = 100.
        Run("click Main OpenShop", "click Ball1 SetBuySkin", "click Shop showADSReward");
        Assert.Equal(50, Crystals);
        Assert.False(Shown("FreeCoins"));
        Run("click GameManager NewGame", "click Main OpenShop", "click Ball1 SetBuySkin");
        Assert.True(Shown("FreeCoins"));
        Assert.Contains("CrystalsInShop: 100", Run("click Shop showADSReward"));
        Assert.Equal(100, Crystals);
        Assert.False(Shown("FreeCoins"));
    }

    [Fact]
    public void AdsAreAskedOnStartOnActionsAndOnTime()
    {
        // The start's interstitial 1 and native banner show up only once 1.5 seconds have passed.
        // Over 40 seconds of play the banner is asked four times and interstitial 1 once more.
        Assert.Contains("activity UShowInterstitialAd(1)\nactivity UShowNativeBanner()", Run("wait 1.5"));
        Assert.Same(UnityEngine.Object.FindObjectOfType<SDKManager>(), SDKManager.GetInstance());
        Assert.Contains("activity UShowInterstitialAd(3)", Run("click Main OpenShop"));
        Assert.Contains("activity UShowInterstitialAd(4)", Run("click Main OnMusicButton"));
        Assert.Contains("activity UShowInterstitialAd(1)", Run("click GameManager StartGame"));
        string timed = Run("wait 40");
        Assert.Equal(4, timed.Split("UShowNativeBanner").Length - 1);
        Assert.Contains("activity UShowInterstitialAd(1)", timed);
        Assert.Contains("activity UQuitGame(currentActivity)", Run("key Escape"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheChannelAsksItsOwnInits()
    {
        // UChannel reads this setting, so it must be set before Start() and cleared in finally to
        // keep later tests on the default inits.
        Environment.SetEnvironmentVariable("AD_CHANNEL", "瞬玩");
        try
        {
            string start = Start();
            Assert.Contains("activity UInitInterstitialAd(currentActivity, \"shunWan\", \"SHUNWAN_APP_ID\", 1, -1)", start);
            Assert.Contains("activity UInitReward(currentActivity, \"shunWan2\", \"\", 5, -1)", start);
            Assert.Contains("activity UShowInterstitialAd(2)", Run("click Main OpenShop"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("AD_CHANNEL", null);
        }
    }

    [Fact]
    public void FacebookPageOpensAndSharePanelCloses()
    {
        Assert.Contains("OpenURL fb://facewebmodal/f?href=https://www.facebook.com/ExampleGamesPage", Run("click Main OpenFB"));
        Run("click FBLog Share SharePanel");
        Assert.False(Shown("SharePanel"));
    }
}
