/*
 * Bridges the game to an Android ad and quit layer through a single persistent MonoBehaviour. On
 * an Android build set to the AD SDK type, it gets the current activity through UnityPlayer and
 * calls Java methods by name to set up ad units per distribution channel, show banners,
 * interstitials, rewarded and full-screen videos, and quit. Awake sets the static Hide flag, and
 * every UInit and show method returns early while it is set, so on other platforms or SDK types
 * nothing reaches Java. Start reads the channel, runs that channel's init calls, then starts two
 * repeating timers and a delayed first show, all of which lead into AdShowRequest_Unity. The click
 * callback may rebroadcast payloads through Messenger, and the static rewardADS records which
 * reward a video was requested for.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Picks which Java show method a Type 2 request in AdShowRequest_Unity, or ShowinitInterstitialAd,
/// calls; the _2 variants also pass an ad id string.
/// </summary>
[HideInInspector] public enum ADType
{
	NORMAL_1,//==ok
	NORMAL_2,//==ok
	NATIVE_1,//==ok
	NATIVE_2,//==ok
	NATIVE_MUL//==ok
}

/// <summary>
/// Serialized list of ad unit entries filled in the Inspector; Start and Demo1 index it directly,
/// so it needs at least as many entries as the highest index used (four for the channel branch in
/// Start, six in Demo1) or the indexing throws ArgumentOutOfRangeException.
/// </summary>
[System.Serializable]
public class AD_Data
{
	[SerializeField] public List<AD_Item> m_Data;
	/// <summary>
	/// The private constructor seeds an empty list, so a newly built instance never holds a null
	/// m_Data.
	/// </summary>
	private AD_Data()
	{
		m_Data = new List<AD_Item>();
	}
}

/// <summary>
/// One ad unit entry: an array of ad ids that is handed whole to the multiple native interstitial
/// init, plus one open id string.
/// </summary>
[System.Serializable]
public class AD_Item
{
	public string[] ADID;
	public string OPENID;

	/// <summary>
	/// Starts ADID with four null slots; serialized data may replace the array with one of a
	/// different length.
	/// </summary>
	private AD_Item()
	{
		ADID = new string[4];
	}
}

/// <summary>
/// Stored by ShowAdvertising into the static rewardADS so later callbacks can tell which reward a
/// video was opened for; NONE means no reward is pending.
/// </summary>
public enum EventTypeCodeRewardADSCode
{
	/// <summary>
	/// 在我的技能界面用到，免费疯狂加速
	/// </summary>
	_eventRewardCodeIndex = 0,
	/// <summary>
	/// 在商店界面用到，看视频得钻石
	/// </summary>
	_eventRewardCodeIndex2 = 1,
	/// <summary>
	/// 在地宫界面用到，看视频得宝石
	/// </summary>
	_eventRewardCodeIndex3 = 2,
	/// <summary>
	/// 在福利玩法界面用到，解封技能树
	/// </summary>
	_eventRewardCodeIndex4 = 3,
	/// <summary>
	/// 在福利玩法界面用到，免费领取500钻石
	/// </summary>
	_eventRewardCodeIndex5 = 4,
	/// <summary>
	/// 在福利玩法界面用到，免费领取随机英雄碎片
	/// </summary>
	_eventRewardCodeIndex6 = 5,
	_eventRewardCodeIndex7 = 6,
	_eventRewardCodeIndex8 = 7,
	_eventRewardCodeIndex9 = 8,
	_eventRewardCodeIndex10 = 9,
	/// <summary>
	/// 在宝箱处看视频获得钻石宝箱
	/// </summary>
	_eventRewardCodeIndex11 = 10,
	/// <summary>
	/// 没操作
	/// </summary>
	NONE = 11
}

/// <summary>
/// These values are cast straight to the ushort Type of AdShowRequest_Unity, so 1 shows a banner, 2
/// an interstitial and 3 a rewarded video; renumbering them changes which ad appears.
/// </summary>
public enum ShowAdvertisingCode
{
	/// <summary>
	/// 开始计时器就显示的横幅
	/// </summary>
	_BANNER = 1,
	/// <summary>
	/// 插屏
	/// </summary>
	_CHAPING = 2,
	/// <summary>
	/// 视频
	/// </summary>
	_SHIPIN = 3
}
public enum MessengerMode
{
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER,
}

/// <summary>
/// NORMAL and DEMO both make Awake set Hide, turning ad calls off, while AD keeps them on for
/// Android; Quit_UnityByType uses Application.Quit only for NORMAL.
/// </summary>
public enum SDKType
{
	NORMAL,
	DEMO,
	AD
}
public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Static and starts as NORMAL_1; nothing in this class assigns it, so within this class a Type
    /// 2 request goes to UShowInterstitialAd.
    /// </summary>
    private static ADType m_ADType = ADType.NORMAL_1;
    [SerializeField] private AD_Data Multiple_ADdata;
    /// <summary>
    /// Filled lazily by GetInstance; Awake does not set it.
    /// </summary>
    private static SDKManager instance;
    [SerializeField] public SDKType m_SDKType = SDKType.NORMAL;
    /// <summary>
    /// Static, and set true in Awake for non-AD SDK types or non-Android players; nothing here sets
    /// it back to false, and it gates almost every Java call.
    /// </summary>
    private static bool Hide;
    /// <summary>
    /// Makes Type 1 requests call UShowNativeBanner instead of UShowBanner.
    /// </summary>
    public bool isNativeBanner = true;
	/// <summary>
	/// Channel name from the Java side, set in Start; it stays null when Start returns early
	/// because of Hide. Start's branch and the ID remap in AdShowRequest_Unity both compare against
	/// it.
	/// </summary>
	public static string type;
	/// <summary>
	/// When true, Update quits through Quit_Unity on Escape.
	/// </summary>
	public bool UpdateToQuit = false;
    public bool isDebugLog = false;
    /// <summary>
    /// Returns the cached instance, searching the scene with FindObjectOfType on first use or once
    /// the cached object is destroyed; returns null if no SDKManager exists.
    /// </summary>
    public static SDKManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<SDKManager>();
        }
        return instance;
    }

    void Awake()
    {
		// Fixes the name so that lookups of this object by name find it, whatever it was called in
		// the scene.
		this.gameObject.name = "SDKManager";
        // Keeps the object and its repeating invokes alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
        if (m_SDKType != SDKType.AD)
        {
            Hide = true;
        }

        // Checked apart from the SDK type, so even an AD build turns ads off in the editor and on
        // non-Android players.
        if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android)
        {
            Hide = true;
        }
    }

    // Update is called once per frame
    void Update()
	{
		// Does nothing unless UpdateToQuit is set.
		if (!UpdateToQuit)
		{
			return;
		}
		// On Android the back button reports as KeyCode.Escape; this calls Quit_Unity directly
		// rather than Quit_UnityByType, so the Java quit is used whatever m_SDKType is.
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			Quit_Unity();
        }
    }
    /// <summary>
    /// Initializes every ad kind with literal ids in one pass; it needs six entries in
    /// Multiple_ADdata, and it calls initInterstitialAd2_Over right after UInitInterstitialAd2 for
    /// the same id before setting up banner and reward again.
    /// </summary>
    private void Demo1()
    {
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[0].ADID, Multiple_ADdata.m_Data[0].OPENID, 1, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[1].ADID, Multiple_ADdata.m_Data[1].OPENID, 2, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[2].ADID, Multiple_ADdata.m_Data[2].OPENID, 3, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[3].ADID, Multiple_ADdata.m_Data[3].OPENID, 4, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[4].ADID, Multiple_ADdata.m_Data[4].OPENID, 5, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[5].ADID, Multiple_ADdata.m_Data[5].OPENID, 6, -1);
        UInitNativeInterstitialAd("00000", "0000", 1, -1);
        UInitNativeInterstitialAd2(string.Empty, string.Empty, 1, -1);
        
        UInitBanner("00000", "0000", 0, -1);
        UInitReward(string.Empty, string.Empty, int.Parse(EventTypeCode._eventCodeIndex2), -1);

        UInitInterstitialAd("00000", "000", 1, -1);
        UInitInterstitialAd2("mosad", "000", 1, -1);

        initInterstitialAd2_Over("mosad");//关闭1
        UInitBanner("00000", "0000", 0, -1);
        UInitReward(string.Empty, string.Empty, int.Parse(EventTypeCode._eventCodeIndex2), -1);
    }
    // Use this for initialization
    void Start()
    {
        // With Hide set nothing is initialized and no timers start, so no show request is ever
        // scheduled.
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The channel string decides which block of ad units is set up; channels with empty
            // blocks, or unknown ones, set up nothing but still get the timers below.
            type = GetChanel();
            if (type == "oppo")
            {
                // Registers list entries 0 to 3 under params 1 to 4; entries past index 3 are not
                // used here.
                UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[0].ADID, Multiple_ADdata.m_Data[0].OPENID, 1, -1);
                UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[1].ADID, Multiple_ADdata.m_Data[1].OPENID, 2, -1);
                UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[2].ADID, Multiple_ADdata.m_Data[2].OPENID, 3, -1);
                UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[3].ADID, Multiple_ADdata.m_Data[3].OPENID, 4, -1);
                // int.Parse needs the EventTypeCode constant to be a numeric string, otherwise
                // FormatException is thrown before the banner init runs.
                UInitReward("OPPO_REWARD_AD_ID", "OPPO_REWARD_OPEN_ID", int.Parse(EventTypeCode._eventCodeIndex5), -1);
                UInitNativeBanner("OPPO_BANNER_AD_ID", "OPPO_BANNER_OPEN_ID", 1, 300);
            }
            else if (type == "vivo")
            {

            }
            else if (type == "糖果")
            {

            }
            else if (type == "瞬玩")
            {
                // Registers two interstitial units under params 1 and 2; for this channel and the
                // next, AdShowRequest_Unity folds IDs 3 and 4 into 2, which matches only params 1
                // and 2 being registered here.
                UInitInterstitialAd("shunWan", "SHUNWAN_APP_ID", 1, -1);
                UInitInterstitialAd("shunWan1", string.Empty, 2, -1);
                UInitReward("shunWan2", string.Empty, int.Parse(EventTypeCode._eventCodeIndex5), -1);
                UInitBanner("shunWan3.", string.Empty, 1, -1);
            }
            else if (type == "易用汇")
            {
                UInitInterstitialAd("shunWan", "YIYONGHUI_APP_ID", 1, -1);
                UInitInterstitialAd("shunWan1", string.Empty, 2, -1);
                UInitReward("shunWan2", string.Empty, int.Parse(EventTypeCode._eventCodeIndex5), -1);
                UInitBanner("shunWan3.", string.Empty, 1, -1);
            }
            else if (type == "好游快爆")
            {
            }
        }

        // Every 40 s, starting 40 s in, requests an interstitial with ID 1, and every 10 s
        // requests the banner again; InvokeRepeating finds the parameterless methods by name, so
        // renaming them stops the timers without any error.
        InvokeRepeating("ShowAdvertising", 40f, 40f);
        InvokeRepeating("ShowAdvertising2", 10f, 10f);
        // First interstitial 1.5 s after Start.
        StartCoroutine(startShowAdvertising(ShowAdvertisingCode._CHAPING));
    }
    /// <summary>
    /// Shows the given ad kind after 1.5 s, then requests the banner; the id goes in as
    /// EventTypeCode._eventCodeIndex through ShowAdvertising, which parses it and also resets
    /// rewardADS to NONE through its default argument.
    /// </summary>
    public IEnumerator startShowAdvertising(ShowAdvertisingCode showAdvertising = ShowAdvertisingCode._CHAPING)
    {
        yield return new WaitForSeconds(1.5f);

        ShowAdvertising(showAdvertising, EventTypeCode._eventCodeIndex);
        AdShowRequest_Unity(1);
        debugLog("开始游戏弹出插屏");
    }
    /// <summary>
    /// Uses Debug.LogError, so messages appear at error level; silent unless isDebugLog is set.
    /// </summary>
    void debugLog(string str)
    {
        if (isDebugLog)
        {
            Debug.LogError(str);
        }
    }
    /// <summary>
    /// Timer target: Type 2 with ID 1, which with m_ADType at NORMAL_1 calls
    /// UShowInterstitialAd(1).
    /// </summary>
    public void ShowAdvertising()
    {
        AdShowRequest_Unity(2, 1);
    }
    /// <summary>
    /// Timer target: shows the banner again; ID is not read for Type 1.
    /// </summary>
    public void ShowAdvertising2()
    {
        AdShowRequest_Unity(1);
    }

    /// <param name="eventTypeCodeRewardADSCod">用在视频回调</param>
    public void ShowAdvertising(ShowAdvertisingCode showAdvertising, string AdvertisingID, string str = "", EventTypeCodeRewardADSCode eventTypeCodeRewardADSCod = EventTypeCodeRewardADSCode.NONE)//展示广告
    {
        // Records the reward purpose before the request so callbacks can see it. For example,
        // _SHIPIN with "5" becomes AdShowRequest_Unity(3, 5), that is UShowReward(5). If
        // AdvertisingID does not parse as an int, FormatException is thrown after rewardADS is
        // already set and nothing is shown.
        rewardADS = eventTypeCodeRewardADSCod;
        AdShowRequest_Unity((ushort)showAdvertising, int.Parse(AdvertisingID));
        debugLog(str);
    }

    /// <summary>
    /// Shared by all instances, written only by ShowAdvertising and read by onAdClick and
    /// disposeRewardCall.
    /// </summary>
    static EventTypeCodeRewardADSCode rewardADS = EventTypeCodeRewardADSCode.NONE;

    /// <summary>
    /// Asks the Java activity's UChannel method for the channel; returns an empty string while Hide
    /// is set.
    /// </summary>
    public string GetChanel()
    {
        if (Hide) return string.Empty;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<string>("UChannel");
        }
    }


    /// <summary>
    /// These visibility queries forward their arguments to the Java method of the same name, and
    /// while Hide is set they return false without calling Java.
    /// </summary>
    public bool InterstitialAdHide(int param)
    {
        if (Hide) return false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isInterstitialAdHide", param);
        }
    }

    public bool InterstitialAdHide2(string adId, int param)
    {
        if (Hide) return false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Returns false when no activity can be obtained, instead of calling on null.
            if (jo == null)
            {
                return false;
            }
            return jo.Call<bool>("isInterstitialAdHide2", adId, param);
        }
    }


    public bool isNativeInterstitialAdHide(int param)
    {
        if (Hide) return false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isNativeInterstitialAdHide", param);
        }
    }
    public bool isNativeInterstitialAdHide2(string adId, int param)
    {
        if (Hide) return false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isNativeInterstitialAdHide2", adId, param);
        }
    }

    public bool isRewardHide(int param)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isRewardHide", param);
        }
    }


    //广告初始化
    void UInitNativeBanner(string adId, string openId, int gravity, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Every UInit call passes the activity itself as the first Java argument, then ad id,
            // open id, an int slot or gravity, and a limit; the Java method name and argument list
            // must match exactly.
            jo.Call("UInitNativeBanner", jo, adId, openId, gravity, limit);
        }
    }
    void UInitInterstitialAd(string adId, string openId, int param, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitInterstitialAd", jo, adId, openId, param, limit);
        }
    }

    void UInitInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitInterstitialAd2", jo, adId, openId, param, limit);
        }
    }

    void UInitNativeInterstitialAd(string adId, string openId, int param, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitNativeInterstitialAd", jo, adId, openId, param, limit);
        }
    }

    void UInitNativeInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitNativeInterstitialAd2", jo, adId, openId, param, limit);
        }
    }

    /// <summary>
    /// Takes only the ad id and no activity argument, unlike the UInit calls.
    /// </summary>
    void initInterstitialAd2_Over(string adId)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("initInterstitialAd2_Over", adId);
        }
    }

    void UInitReward(string adId, string openId, int param, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitReward", jo, adId, openId, param, limit);
        }
    }
    void UInitFullScreenVideo(string adId, string openId, int param, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitFullScreenVideo", jo, adId, openId, param, limit);
        }
    }

    void UInitBanner(string adId, string openId, int gravity, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitBanner", jo, adId, openId, gravity, limit);
        }
    }

    /// <summary>
    /// The whole ADID array goes across as a Java string array.
    /// </summary>
    void UInitMultipleNativeInterstitialAd(string[] adId, string openId, int param, int limit)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitMultipleNativeInterstitialAd", jo, adId, openId, param, limit);
        }
    }
    /// <summary>
    /// Same dispatch as the Type 2 branch of AdShowRequest_Unity, but the caller supplies the ad
    /// type and ad id; ADID is only sent for the _2 types, while Parm is sent for all.
    /// </summary>
    void ShowinitInterstitialAd(ADType AD_TYPE, int Parm, string ADID = "")
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                switch (AD_TYPE)
                {
                    case ADType.NORMAL_1:
                        jo.Call("UShowInterstitialAd", Parm);
                        break;
                    case ADType.NORMAL_2:
                        jo.Call("UShowInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_1:
                        jo.Call("UShowNativeInterstitialAd", Parm);
                        break;
                    case ADType.NATIVE_2:
                        jo.Call("UShowNativeInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_MUL:
                        jo.Call("UShowMultipleNativeInterstitialAd", Parm);
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Central show entry point: Type 1 is the banner, 2 an interstitial chosen by m_ADType, 3 a
    /// reward video and 4 a full-screen video, and any other value is only printed. ID is the slot
    /// passed to Java; AD_ID is not read here.
    /// </summary>
    public void AdShowRequest_Unity(ushort Type, int ID = 0, string AD_ID = "")
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                // For these two channels, an ID of 3 or 4 becomes 2 before dispatch; for example,
                // Type 3 with ID 4 calls UShowReward(2).
                if ((type == "瞬玩" || type == "易用汇") && (ID == 3 || ID == 4))
                {
                    ID = 2;
                }
                if (Type == 1)
                {
                    if (isNativeBanner)
                    {
                        jo.Call("UShowNativeBanner");
                    }
                    else
                    {
                        jo.Call("UShowBanner");
                    }
                }
                else if (Type == 2)
                {
                    switch (m_ADType)
                    {
                        case ADType.NORMAL_1:
                            jo.Call("UShowInterstitialAd", ID);
                            break;
                        case ADType.NORMAL_2:
                            // Fixed id literals are sent in the _2 cases, not AD_ID.
                            jo.Call("UShowInterstitialAd2", "HaoYouKuaiBao", ID);
                            break;
                        case ADType.NATIVE_1:
                            jo.Call("UShowNativeInterstitialAd", ID);
                            break;
                        case ADType.NATIVE_2:
                            jo.Call("UShowNativeInterstitialAd2", " ", ID);
                            break;
                        case ADType.NATIVE_MUL:
                            jo.Call("UShowMultipleNativeInterstitialAd", ID);
                            break;
                        default:
                            break;
                    }
                }
                else if (Type == 3)
                {
                    jo.Call("UShowReward", ID);
                }
                else if (Type == 4)
                {
                    jo.Call("UShowFullScreenVideo", ID);
                }
                else
                {
                    print("=========>>>>>>AdTypeUnknown" + Type);
                }
            }
        }
    }
    /// <summary>
    /// Shows a platform toast with msg through the Java showToast method; does nothing while Hide
    /// is set or when no activity is available.
    /// </summary>
    void showToast(string msg)
    {
        if (Hide) return;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo == null) return;
            jo.Call("showToast", msg);
        }
    }



    /// <summary>
    /// Asks the Java side to quit through UQuitGame, passing the activity.
    /// </summary>
    public void Quit_Unity()
    {
        print("SDKQuit");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("UQuitGame", jo);
            }
        }
    }

    public void Quit_UnityByType()
    {

        // NORMAL quits the Unity player directly; DEMO and AD go through the Java quit.
        switch (m_SDKType)
        {
            case SDKType.NORMAL:
                Application.Quit();
                break;
            default:
                Quit_Unity();
                break;
        }
    }

    private void onAdReady(object obj)
    {
    }

    private void onAdClose(object obj)
    {
    }

    private void onAdShow(object obj)
    {
    }

    private void onAdFailed(object obj)
    {
    }

    private void onAdClick(object obj)
    {
        print("onAdClick==="+obj);
        // The payload is expected to be a numeric string; a non-string object becomes null under
        // the as cast and falls through to default.
        if (obj == null)
        {
            return;
        }

        // Only "5" and "6" broadcast the matching EventTypeCode event, and both branches of this
        // test do the same, so the stored reward code does not change the outcome.
        if (rewardADS == EventTypeCodeRewardADSCode.NONE)
        {
            switch (obj as string)
            {
                // 点击事件
                case "1":
                    break;
                case "2":
                    break;
                case "3":
                    break;
                case "4":
                    break;
                case "5":
                    Messenger.Broadcast(EventTypeCode._eventCodeIndex5);
                    break;
                case "6":
                    Messenger.Broadcast(EventTypeCode._eventCodeIndex6);
                    break;
                case "7":
                    break;
                case "8":
                    break;
                case "9":
                    break;
                case "10":
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (obj as string)
            {
                // 点击事件
                case "1":
                    break;
                case "2":
                    break;
                case "3":
                    break;
                case "4":
                    break;
                case "5":
                    Messenger.Broadcast(EventTypeCode._eventCodeIndex5);
                    break;
                case "6":
                    Messenger.Broadcast(EventTypeCode._eventCodeIndex6);
                    break;
                case "7":
                    break;
                case "8":
                    break;
                case "9":
                    break;
                case "10":
                    break;
                default:
                    break;
            }
        }
    }

    void disposeRewardCall()
    {
        switch (rewardADS)
        {
            // 点击事件
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex2:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex3:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex4:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex5:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex6:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex7:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex8:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex9:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex10:
                break;
            case EventTypeCodeRewardADSCode._eventRewardCodeIndex11:
                break;
            default:
                break;
        }
    }

    private void onShowMsg(object obj)
    {

        print("onShowMsg===" + obj);
        if (obj == null)
        {
            return;
        }
        string str = obj as string;
        // Expects "<code>_<flag>"; input that does not split into exactly two parts on '_', or
        // whose flag is not "1", is dropped. For example, "5_1" reaches case "5", while "5_0" and
        // "5_1_2" return early.
        string[] rets = str.Split('_');
        if (rets.Length != 2)
        {
            return;
        }
        if (rets[1] != "1")
        {
            return;
        }
        switch (rets[0])
        {
            // 点击事件
            case "1":
                break;
            case "2":
                break;
            case "3":
                break;
            case "4":
                break;
            case "5":
                break;
            case "6":
                break;
            case "7":
                break;
            case "8":
                break;
            case "9":
                break;
            case "10":
                break;
            default:
                break;
        }
    }
}
