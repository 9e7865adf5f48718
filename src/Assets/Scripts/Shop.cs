/*
 * Holds the ball and map skin materials and runs the free-coins video ad. Start subscribes a
 * handler to the same event code that showADSReward passes with its ad request; the handler adds
 * 50 saved crystals, refreshes the shown count and hides the panel. The handler is kept in reward
 * so OnDestroy can unsubscribe that exact delegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{

    public Material[] ballSkins, mapSkins;
    public GameObject freeCoinsPanel, container;
    System.Action reward;

    void Start()
    {
        Messenger.AddListener(EventTypeCode._eventCodeIndex5, reward = () =>
        {
            PlayerPrefs.SetInt(Main._crystals, PlayerPrefs.GetInt(Main._crystals) + 50);
            FindObjectOfType<Main>().UpdateCrystals();
            freeCoinsPanel.SetActive(false);
        });
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(EventTypeCode._eventCodeIndex5, reward);
    }

    public void showADSReward()
    {
        FindObjectOfType<SDKManager> ().ShowAdvertising (ShowAdvertisingCode._SHIPIN, EventTypeCode._eventCodeIndex5, "点击免费金币弹出广告", EventTypeCodeRewardADSCode.NONE);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
