/*
 * Holds the PlayerPrefs key names that the other scripts share and drives the main menu. It
 * restores the saved music setting, shows the saved crystal total in both the menu and the shop,
 * and swaps between menu and shop with animations. Other scripts call UpdateCrystals after
 * changing the stored total so that both labels stay current.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Main : MonoBehaviour
{

    /// <summary>
    /// These static strings are the PlayerPrefs keys used across the scripts; renaming one orphans
    /// any values already saved under the old key.
    /// </summary>
    public static string _highScore = "HIGHSCORE";
    public static string _crystals = "CRYSTALS";
    public static string _musicOn = "MUSIC";
    public static string _ballSkin = "BALLSKIN";
    public static string _mapSkin = "MAPSKIN";
    public static string _daily = "DAILY_REWARD";

    public AudioSource audio;

    public Sprite musicOn, musicOff;
    public Image musicButton;
    public Text crystalsInMenu;
    public Text crystalsInShop;
    public GameObject menuUI, shopUI;

    void Start()
    {
        audio = FindObjectOfType<AudioSource>();

        // The stored flag is inverted, with 0 meaning on, so an unset key, which reads as 0,
        // starts with music playing.
        if (PlayerPrefs.GetInt(_musicOn) == 0)
        { // if music is not turned off
            SetMusic(true);
        }
        else
        {
            SetMusic(false);
        }

        UpdateCrystals();
    }

    void Update()
    {
    }

    public void OpenFB()
    {
        Application.OpenURL("fb://facewebmodal/f?href=https://www.facebook.com/ExampleGamesPage");
    }

    public void UpdateCrystals()
    {
        crystalsInMenu.text = PlayerPrefs.GetInt(_crystals).ToString();
        crystalsInShop.text = PlayerPrefs.GetInt(_crystals).ToString();
    }

    private void SetMusic(bool on)
    {
        if (on)
        {
            audio.mute = false;
            PlayerPrefs.SetInt(_musicOn, 0);
            musicButton.sprite = musicOn;
        }
        else
        {
            audio.mute = true;
            PlayerPrefs.SetInt(_musicOn, 1);
            musicButton.sprite = musicOff;
        }
    }

    public void OnMusicButton()
    {
		FindObjectOfType<SDKManager> ().ShowAdvertising (ShowAdvertisingCode._CHAPING, "4", "点击音乐弹出广告", EventTypeCodeRewardADSCode.NONE);
        if (audio.mute)
        {
            SetMusic(true);
        }
        else
        {
            SetMusic(false);
        }
    }

    public void OpenShop()
    {
        shopUI.SetActive(true);
        menuUI.GetComponent<Animator>().Play("MenuOut");
        shopUI.GetComponent<Animator>().Play("ShopIn");
        // The menu is deactivated only after 0.6 seconds so its exit animation can finish; the
        // shop is activated before its animation is played so that the animation can run.
        StartCoroutine(SetActive(menuUI, false, 0.6f));
		FindObjectOfType<SDKManager> ().ShowAdvertising (ShowAdvertisingCode._CHAPING, "3", "点击商城弹出广告", EventTypeCodeRewardADSCode.NONE);
    }

    public void CloseShop()
    {
        menuUI.SetActive(true);
        menuUI.GetComponent<Animator>().Play("MenuIn");
        shopUI.GetComponent<Animator>().Play("ShopOut");
        StartCoroutine(SetActive(shopUI, false, 0.5f));
    }

    IEnumerator SetActive(GameObject g, bool on, float time)
    {
        yield return new WaitForSeconds(time);
        g.SetActive(on);
    }
}
