/*
 * Runs a five-day daily reward streak. GetDay fetches the current date from a web address and
 * compares it with the last collection date in PlayerPrefs. Depending on the gap, it shows a
 * countdown, enables collection, or resets the streak when a day was skipped. GetReward is wired
 * to the collect button and pays the chosen amount into the crystal total, then saves the fetched
 * date. It depends on GetDay having finished first, because it uses the date, sub and rewardMoney
 * values that GetDay sets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class DailyRewards : MonoBehaviour
{

    public GameObject panel, explosion;
    public Text timerText;
    public Button collectText;
    public Text[] dayTexts;
    public string url = "http://time-service.example/getdate.php";

    private int rewardMoney;
    private bool getData;
    private DateTime date;
    private TimeSpan sub;

    private void Start()
    {
        StartCoroutine(GetDay());
    }

    private void Update()
    {
    }

    IEnumerator GetDay()
    {
        bool rewardready = true;
        getData = false;
        WWW www = new WWW(url);
        yield return www;

        // Slashes become spaces before parsing; text that doesn't parse throws and stops the
        // coroutine before any UI is set.
        date = DateTime.Parse(www.text.Replace('/', ' '));

        DateTime oldDate = new DateTime();
        sub = new TimeSpan();

        if (PlayerPrefs.HasKey("DAILY_REWARD_DATE"))
        {
            oldDate = DateTime.Parse(PlayerPrefs.GetString("DAILY_REWARD_DATE"));

            sub = date - oldDate;

            if (sub.TotalHours < 24)
            { // if first<24
                collectText.gameObject.SetActive(false);
                timerText.gameObject.SetActive(true);
                // Shows the time left until 24 hours have passed: 5h10m elapsed gives 18h:49m.
                timerText.text = (23 - sub.Hours) + "h:" + (59 - sub.Minutes) + "m";
                rewardready = false;
            }
            else if (sub.TotalHours > 24 && sub.TotalHours < 48)
            { // second
                collectText.gameObject.SetActive(true);
                timerText.gameObject.SetActive(false);
            }
            else
            { // else not get after 2 days
                // Going past 48 hours resets the streak to day one.
                PlayerPrefs.SetInt(Main._daily, 0);
                collectText.gameObject.SetActive(true);
                timerText.gameObject.SetActive(false);
            }
        }
        else
        {
            PlayerPrefs.SetString("DAILY_REWARD_DATE", date.ToString());
            PlayerPrefs.SetInt(Main._daily, 0);
            collectText.gameObject.SetActive(true);
            timerText.gameObject.SetActive(false);
        }

        SetTodayTomorrowTexts(0);

        // The streak counter holds the index of the last collected day, so the next reward day is
        // one higher, from 1 to 5.
        if (rewardready)
            ChooseReward(PlayerPrefs.GetInt(Main._daily) + 1);
        getData = true;
    }

    private void SetTodayTomorrowTexts(int add)
    {
        foreach (Text t in dayTexts)
            t.text = string.Empty;

        // Marks the current streak slot and the next one, wrapping after five: a streak of 4
        // labels slot 4 today and slot 0 tomorrow.
        int i = PlayerPrefs.GetInt(Main._daily) + add;
        dayTexts[i].text = "today";
        dayTexts[(i + 1) % 5].text = "tomorrow";
    }

    private void ChooseReward(int day)
    {
        // The panel opens only when the flag was already set, so the very first call after install
        // only sets it.
        if (PlayerPrefs.GetInt("FIRST_LAUNCH") != 0)
        {
            OpenPanel();
        }
        PlayerPrefs.SetInt("FIRST_LAUNCH", 1);

        switch (day)
        {

            case 1: rewardMoney = 30;
                break;

            case 2: rewardMoney = 75;
                break;

            case 3: rewardMoney = 150;
                break;

            case 4: rewardMoney = 200;
                break;

            case 5: rewardMoney = 350;
                break;
        }

    }

    public void GetReward()
    {
        ClosePanel();
        explosion.SetActive(true);
        // Advances the streak, wrapping from 4 back to 0 so the cycle restarts after day five.
        if (PlayerPrefs.GetInt(Main._daily) >= 4)
        {
            PlayerPrefs.SetInt(Main._daily, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Main._daily, PlayerPrefs.GetInt(Main._daily) + 1);
        }
        PlayerPrefs.SetString("DAILY_REWARD_DATE", date.ToString());
        collectText.gameObject.SetActive(false);
        timerText.gameObject.SetActive(true);
        timerText.text = (24 - sub.Hours) + "h:" + (sub.Minutes) + "m";

        PlayerPrefs.SetInt(Main._crystals, PlayerPrefs.GetInt(Main._crystals) + rewardMoney);

        SetTodayTomorrowTexts(0);

        FindObjectOfType<Main>().UpdateCrystals();
    }

    public void ClosePanel()
    {
        panel.GetComponent<Animator>().Play("GiftsOut");
        Invoke("Close", 0.5f);
    }

    void Close()
    {
        panel.gameObject.SetActive(false);
    }
    void OpenPanel()
    {
        panel.SetActive(true);
    }

}
