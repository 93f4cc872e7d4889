/*
 * Runs one fishing round on a Unity UI screen, plus the coin and upgrade bookkeeping around it. A
 * first ClickEnegy starts a power meter ticking in AddEnemgy. A second ClickEnegy stops it, maps
 * the value to a depth bonus and calls ClickStart, which passes that bonus to BgMove and switches
 * pose objects on timers. CloseYuXian runs the settlement once per round: CreatFinishCoin records
 * new fish ids and applies bonuses, then CreatCoin and CreatRate spawn one popup per fish on
 * repeating invokes. These feed ShowCurrentCoinText until a zero call saves the total and opens
 * the next panel. CheckNeedMoney prices three upgrades; the upgrade clicks either pay from stored
 * coins or set adEnum and request a rewarded ad, whose finished event grants the level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class UI_GameController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance; Close starts the
    /// settlement through it rather than through this.
    /// </summary>
    public static UI_GameController Instence = null;

    public AudioSource m_audioSourceBG1;//背景音频
    public AudioSource m_AudioSouceBG2;//背景音频
    /// <summary>
    /// Set by ChangeBgMusic to BG1 when the limited activity has no days left, otherwise to BG2;
    /// BG3 is the track whose volume is traded against it.
    /// </summary>
    public AudioSource m_currentAudioSouceBG;//背景音频
    public AudioSource m_AudioSouceBG3;//背景音频

    public GameObject m_MainBgObj;//背景

    [Tooltip("开始游戏")]
    public bool isStart;//开始游戏
    [Tooltip("UIpanel")]
    public GameObject m_UIObj;//UIpanel
    public GameObject m_CD;
    [Tooltip("角色父物体，用于隐藏")]
    public GameObject m_Player;//角色父物体，用于隐藏
    [Tooltip("鱼线和鱼钩")]
    public GameObject m_YuXianAndGou;//鱼线和鱼钩
    [Tooltip("角色列表")]
    public List<GameObject> PlayerList = new List<GameObject>();//角色列表
    [Tooltip("能量图")]
    public Image m_EnegyImage;//能量图
    [Tooltip("开始抽取能量值")]
    public bool isStartChouQuEnegy;//开始抽取能量值
    [Tooltip("能否点击背景开始游戏")]
    public bool NotCanClickPanel;//能否点击背景开始游戏

    [Tooltip("能量描述")]
    public Text m_text;//能量描述

    [Tooltip("钓中鱼的数量比")]
    public Text m_FishCountText;//钓中鱼的数量比
    [Tooltip("能量值")]
    float powerValue;//能量值
    [Tooltip("能量改变值")]
    int lengthAddNum;//能量改变值

    public GameObject m_ShopPanel;
    public GameObject m_TaskPanel;
    public GameObject m_PicturePanel;
    public GameObject m_OpenBoxPanel;
    public GameObject m_OverPanel;
    public GameObject m_ChriPanel;
    public GameObject m_FishHomePanel;
    public GameObject m_ZhiYinPanel;
    public GameObject m_TXYuPiao;//摇钱特效

    /// <summary>
    /// Direction of the meter: true while rising, flipped at 100 and back at 0.
    /// </summary>
    bool isAdd = true;
    /// <summary>
    /// Grows by 0.2 per tick above 40 while rising and shrinks by 0.2 per tick while falling, so
    /// the meter speeds up and slows down around its top.
    /// </summary>
    float AddSpeed = 0f;
    public bool isOver;

    public Animator m_PstFlyAnimator;

    public GameObject m_CoinPrefab;
    public GameObject m_SpecialFishCoinPrefab;
    public GameObject m_BestFishCoinPrefab;
    public GameObject currentCoinPrefab;

    public Transform m_CoinPansent;
    public Text m_getCoinText;
    public Animator m_CoinAnimator;

    public int CurrentCoinNumber = 0;
    /// <summary>
    /// Percent bonus applied to CurrentCoinNumber in SortFishList, doubled first when gold is
    /// owned.
    /// </summary>
    public int CurrentAddRate = 0;
    public List<int> FishList = new List<int>();
    public List<int> SpecialFishList = new List<int>();
    public List<int> RateFishList = new List<int>();
    /// <summary>
    /// Running total shown in m_getCoinText during settlement; ShowCurrentCoinText caps it at
    /// CurrentCoinNumber, so the counter never shows more than the final amount.
    /// </summary>
    int AddNumber = 0;
    /// <summary>
    /// Index of the next FishList entry that CreatCoin shows. It is separate from currentFishCount
    /// further down, which holds the clamped catch count.
    /// </summary>
    int CurrentFishCount = 0;
    /// <summary>
    /// Index of the next RateFishList entry that CreatRate shows.
    /// </summary>
    int CurrentRateFishCount = 0;

    public Text m_CurrentCoinText;

    public Text m_DepthNeedText;
    public Text m_NetNeedText;
    public Text m_LostNeedText;

    public Text m_DepthNumText;
    public Text m_NetNumText;
    public Text m_LosNumText;

    public Text m_ChriDayText;

    public BuySetValue Net_buySetValue;
    public BuySetValue Depth_buySetValue;
    public BuySetValue Lost_buySetValue;

    int currentPaoGanId = 0;
    public Transform m_YuGou;
    public GameObject m_FishPictureObj;
    public List<GameObject> FishPicListObj = new List<GameObject>();
    public List<int> OwnFishList = new List<int>();
    public List<int> NewFishList = new List<int>();
    public List<int> CurrentNewFishList = new List<int>();
    public List<int> LinShiCurrentNewFishList = new List<int>();//可显示的钱宗鱼 未有
    public GameObject m_RedPic;
    public List<GameObject> PlayerParentList = new List<GameObject>();
    [Tooltip("鱼竿增加金币比例")]
    public int FishRodAddCoin;//鱼竿增加金币比例
    public Transform m_Canvas;
    public Transform m_pansentCanvas;
    public Transform m_pansentBg;


    /// <summary>
    /// The three costs are cached by CheckNeedMoney; the upgrade clicks compare against these
    /// cached values, so they are only current after SetTextNumber has run.
    /// </summary>
    long NetNeedMoney;
    public long LengthNeedMoney;
    long OffLineNeedMoney;


    /// <summary>
    /// A level at or above its cap makes CheckCanBuy receive true as its second argument, and the
    /// buy flag is then false.
    /// </summary>
    public int MaxLengthLevel = 60;
    public int MaxStrengthLevel = 60;
    public int MaxOffLineLevel = 60;

    /// <summary>
    /// Catch count as last clamped by ShowFishCount; RepatingAddCoin divides fish income by it to
    /// size each animation step.
    /// </summary>
    int currentFishCount;
    /// <summary>
    /// Amount added to the displayed total per OneAddCoin tick.
    /// </summary>
    long aveAddCoin = 0;//抛售金币数值
    private void Awake()
    {
        Instence = this;
    }
    public Animator m_ZhaoXInagAnimator;
    public ZhiYinPlayer m_ZhiYinPlayer;
    /// <summary>
    /// Displayed total during the coin animation; it starts from the stored total read before the
    /// gain is saved.
    /// </summary>
    public long CurrentAllCoinCount;
    /// <summary>
    /// Gain still left to animate; OneAddCoin decreases it by aveAddCoin each tick.
    /// </summary>
    public long CurrentAddCoinCount;
    public GameObject m_PerfactTx;
    public Image m_PowerImage;
    public List<Sprite> PowerResultSpriteList = new List<Sprite>();
    public Animator m_PowerAnimator;
    /// <summary>
    /// Index into PowerResultSpriteList chosen in ClickEnegy (0 to 3), so that list needs at least
    /// four sprites.
    /// </summary>
    int powerId;
    /// <summary>
    /// Incremented in each ClickStart and set to zero whenever a finished ad grants an upgrade.
    /// </summary>
    public int GameCount = 0;
    /// <summary>
    /// Remembers which upgrade a rewarded ad was requested for; OnEvent_ShowAD_Click reads it and
    /// sets it back to None.
    /// </summary>
    public AdEnum adEnum = AdEnum.None;

    /// <summary>
    /// Lets ZhaoXiang act only once per round; ResetData sets it back to zero.
    /// </summary>
    int zhaoxiangCount = 0;
    /// <summary>
    /// Coin total after gold doubling but before the percent bonuses; CreatRate bases each
    /// rare-fish bonus on it.
    /// </summary>
    int DefaultCoinCount;
    private void OnEnable()
    {
        // With no activity days left, the activity button is hidden and the day text keeps its old
        // value.
        if (LimitActivitySaveDB.GetHaveDay() > 0)
        {
            m_ChriDayText.text = (LimitActivitySaveDB.GetHaveDay()).ToString() + "  DAY";
        }
        else
        {
            m_ChriBtn.SetActive(false);
        }
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
        ChangeBgMusic(false);
        // The reset runs 0.1 s after enabling, so for that interval the screen still shows the
        // previous round's state.
        Invoke("SetDefalut", 0.1f);
    }
    void SetDefalut()
    {
        ResetData();
        SetDownCoin();
    }
    private void OnEvent_ShowAD_Click(ShowResult_Ad result)
    {
        // Any other result leaves adEnum unchanged and grants nothing.
        if (result == ShowResult_Ad.Finished)
        {
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.LookAd))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.LookAd);
            }
            // Each branch grants one free level of the requested upgrade, zeroes GameCount, sets
            // that upgrade's can-look-ad flag to 0, plays its "+" animation and refreshes costs
            // and coin text.
            if (adEnum == AdEnum.AddLength)
            {
                GameCount = 0;
                PlayerAccountDB.SetDepthLevel();

                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpDepth))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpDepth);
                }
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdDepth_Succeed");
                }

                m_AddDepthAnimator.Play("FunctionText+");
                PlayerAccountDB.SetCanLookAd_Depth(0);
                SetTextNumber();
                SetDownCoin();
            }
            else if (adEnum == AdEnum.AddStrength)
            {
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdNetSize_Succeed");
                }

                GameCount = 0;
                PlayerAccountDB.SetNetLevel();
                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpNet))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpNet);
                }
                m_AddNetAnimator.Play("FunctionText+");
                PlayerAccountDB.SetCanLookAd_Net(0);
                SetTextNumber();
                SetDownCoin();

            }
            else if (adEnum == AdEnum.AddOffline)
            {
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdOffline_Succeed");
                }
                GameCount = 0;
                PlayerAccountDB.SetLostLevel();
                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpOffline))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpOffline);
                }
                m_AddOfflineAnimator.Play("FunctionText+");
                PlayerAccountDB.SetCanLookAd_OffLine(0);
                SetTextNumber();
                SetDownCoin();
            }
            // Reset here, so a later finished ad that was not requested through an upgrade click
            // grants no level.
            adEnum = AdEnum.None;
        }
    }

    /// <summary>
    /// Prepares the screen for a new round: clears meter, round flags, settlement counters and fish
    /// lists, then refreshes texts, the picture object, the red dot and the guide panel.
    /// </summary>
    public void ResetData()
    {
        m_UIObj.SetActive(true);
        isStartChouQuEnegy = false;
        NotCanClickPanel = false;
        m_EnegyImage.fillAmount = 0;
        isAdd = true;
        powerValue = 0;
        AddSpeed = 0;
        isStart = false;
        isOver = false;
        m_PstFlyAnimator.enabled = false;
        m_CD.SetActive(true);
        m_EnegyImage.fillAmount = 0;
        CurrentAddRate = 0;
        CurrentCoinNumber = 0;
        AddNumber = 0;
        CurrentFishCount = 0;
        CurrentRateFishCount = 0;
        FishList.Clear();
        SpecialFishList.Clear();
        RateFishList.Clear();
        CurrentNewFishList.Clear();
        // Runs after the lists are cleared; it also recomputes the cached upgrade costs that the
        // Click upgrade methods compare against.
        SetTextNumber();
        SetFishPicturePasent();
        CheckHaveNew();
        SetCurrentPlayerShow();
        ShowZhiYin();
        zhaoxiangCount = 0;
    }
    //抛售金币
    void OneAddCoin()
    {
        // One tick of the coin animation, repeated every 0.05 s. When the remainder or the step is
        // zero or less, it shows the stored total and stops repeating. The last tick may overshoot
        // the displayed total, but the final snap corrects it.
        if (CurrentAddCoinCount > 0 && aveAddCoin > 0)
        {
            CurrentAllCoinCount += aveAddCoin;
            m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            CurrentAddCoinCount -= aveAddCoin;
        }
        else
        {
            m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            CancelInvoke("OneAddCoin");
        }
    }
    //抛售金币
    public void RepatingAddCoin(long coin, bool isFish)
    {
        AchiveTaskSaveDB.SetAchieveAllCoin(coin);
        if (isFish)
        {
            AchiveTaskSaveDB.SetSigleEarnCoin(coin);
            if (coin == 0||currentFishCount==0)
            {
                aveAddCoin = 0;
            }
            else
            {
                // Integer division by the clamped catch count: 1000 coins over 3 fish gives steps
                // of 333. The ticks add 333 four times, leaving -332, and the next tick snaps to
                // the stored total.
                aveAddCoin = coin / currentFishCount;
            }
        }
        else
        {
            AchiveTaskSaveDB.SetAllGetOffLineCount(1);
            // Non-fish gains are split into fifths, e.g. 500 into steps of 100; a gain under 5
            // gives a step of 0, which snaps at once.
            aveAddCoin = coin / 5;
        }
        // The total is read before SetAllCoin, which is called with the gain here and with
        // negative costs in the upgrade clicks, so the animation starts from the old total.
        CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
        PlayerAccountDB.SetAllCoin(coin);
        CurrentAddCoinCount = coin;
        InvokeRepeating("OneAddCoin", 0, 0.05f);
    }
    /// <summary>
    /// Puts the fish picture object back under the hook with a zeroed local transform. It only
    /// clears FishPicListObj; DestoryPicture is what destroys those objects.
    /// </summary>
    void SetFishPicturePasent()
    {
        FishPicListObj.Clear();
        m_FishPictureObj.transform.SetParent(m_YuGou);
        m_FishPictureObj.transform.localPosition = new Vector3(0, 0, 0);
        m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
        m_FishPictureObj.transform.localScale = Vector3.one;
    }

    public void SetCurrentPlayerShow()
    {
    }
    /// <summary>
    /// Fisherman id 52 always uses child 1. Every other fisherman uses the child at the current rod id.
    /// </summary>
    public void ShowFishRodPlayer(Transform playerParent, int playerId)
    {
        // The previous character object is hidden before m_Player is replaced.
        m_Player.SetActive(false);
        if (playerId != 52)
        {
            m_Player = playerParent.GetChild(PlayerAccountDB.GetCurrentFishRodId).gameObject;
        }
        else
        {
            m_Player = playerParent.GetChild(1).gameObject;
        }
        // PlayerList is replaced with the chosen child's list; the pose code later indexes it from
        // 0 to 3.
        PlayerList = m_Player.GetComponent<ControllerFishRod>().PlayerList;
        m_Player.SetActive(true);
    }
    /// <summary>
    /// Activity days decide which main track is used and disable the other. With music turned off
    /// in settings, both the main track and BG3 are disabled. isdown then sets BG3 to 0.5 volume
    /// and mutes the main track, or the reverse.
    /// </summary>
    void ChangeBgMusic(bool isdown)//切换背景音乐
    {
        if (LimitActivitySaveDB.GetHaveDay() <= 0)
        {
            m_currentAudioSouceBG = m_audioSourceBG1;
            m_AudioSouceBG2.enabled = false;
        }
        else
        {
            m_currentAudioSouceBG = m_AudioSouceBG2;
            m_audioSourceBG1.enabled = false;
        }
        if (PlayerAccountDB.SettingMusic == 0)
        {
            m_currentAudioSouceBG.enabled = false;
            m_AudioSouceBG3.enabled = false;
        }
        else
        {
            m_currentAudioSouceBG.enabled = true;
            m_AudioSouceBG3.enabled = true;
        }
        if (isdown)
        {
            m_AudioSouceBG3.volume = 0.5f;
            m_currentAudioSouceBG.volume = 0;
        }
        else
        {
            m_AudioSouceBG3.volume = 0;
            m_currentAudioSouceBG.volume = 0.5f;
        }

    }
    /// <summary>
    /// Reloads owned and new ids from storage. The new-fish flag is set only when more than one new
    /// id is listed, and the red dot follows that flag.
    /// </summary>
    public void CheckHaveNew()//红点提示
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
        if (NewFishList.Count > 1)
        {
            PlayerAccountDB.SetHaveNewFish(1);
        }
        else
        {
            PlayerAccountDB.SetHaveNewFish(0);
        }

        if (PlayerAccountDB.GetHaveNewFish == 1)
        {
            m_RedPic.SetActive(true);
        }
        else
        {
            m_RedPic.SetActive(false);
        }
    }
    /// <summary>
    /// Called every 0.02 s while the meter runs. From 0 it takes 40 ticks to reach 40; above that,
    /// the steps 1.2, 1.4, 1.6 and so on pass 100 after about 20 more ticks. The next tick clamps
    /// the value to 100 and turns the meter around.
    /// </summary>
    void AddEnemgy()
    {
        if (isStartChouQuEnegy)
        {
            if (isAdd)
            {
                if (powerValue >= 100)
                {
                    isAdd = false;
                    powerValue = 100f;
                }
                else if (powerValue < 40)
                {
                    powerValue += 1;
                }
                else
                {
                    AddSpeed += 0.2f;
                    powerValue += 1 + AddSpeed;
                }
            }
            else
            {
                // The falling branch starts with the AddSpeed left over from the climb, so it
                // drops fast near the top and slows until it moves by 1 per tick below 40.
                if (powerValue >= 40)
                {
                    AddSpeed -= 0.2f;
                    if (AddSpeed < 0)
                    {
                        AddSpeed = 0;
                    }
                    powerValue -= 1 + AddSpeed;
                }
                else
                {

                    if (powerValue > 0)
                    {
                        powerValue -= 1;
                    }
                    else
                    {
                        // At 0 the meter restarts rising with no speed carried over.
                        isAdd = true;
                        powerValue = 0f;
                        AddSpeed = 0f;
                    }
                }
            }
            // The fill amount maps 0..100 onto 0..1.
            m_EnegyImage.fillAmount = powerValue / 100f;
        }
    }

    public void SetDownCoin()//设置View显示
    {
        // Shows the stored total, not the animated CurrentAllCoinCount.
        m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
    }
    public void SetTextNumber()//设置value显示
    {
        // Level 1 gives 30m and each level adds 10m, so level 5 shows 70m.
        int DepthM = 30 + ((PlayerAccountDB.GetDepthLevel - 1) * 10);
        m_DepthNumText.text = DepthM.ToString() + "m";
        // Net capacity is level plus 2, so level 1 shows 3 fish.
        int NetNumber = 3 + (PlayerAccountDB.GetNetLevel - 1);
        m_NetNumText.text = NetNumber.ToString() + "Fish";
        // Offline income grows exponentially with level; level 1 gives about 13.6 × 1.23 ≈ 16,
        // truncated toward zero by the long cast.
        m_LosNumText.text = "+" + ((long)(13.6f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB.GetLostLevel))).ToString() + "$/Min";
        CheckNeedMoney();
        m_DepthNeedText.text = UmengAnalytics.Instence.CoinRate(LengthNeedMoney);
        m_NetNeedText.text = UmengAnalytics.Instence.CoinRate(NetNeedMoney);
        m_LostNeedText.text = UmengAnalytics.Instence.CoinRate(OffLineNeedMoney);
    }
    void CheckNeedMoney()//初始化所需金币
    {
        int lengthLevel = PlayerAccountDB.GetDepthLevel;
        int netLevel = PlayerAccountDB.GetNetLevel;
        int LostLevel = PlayerAccountDB.GetLostLevel;

        // All three upgrades share one curve: level 1 costs about 380 × 1.22 ≈ 463. Each further
        // level multiplies the cost by about 1.22.
        LengthNeedMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * lengthLevel));
        NetNeedMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * netLevel));
        OffLineNeedMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * LostLevel));

        // The largest of the three costs is handed to ControllerDayTask as currentAwardMoney when
        // that controller exists.
        long MaxCoin = LengthNeedMoney;
        if (MaxCoin < NetNeedMoney)
        {
            MaxCoin = NetNeedMoney;
        }
        if (MaxCoin < OffLineNeedMoney)
        {
            MaxCoin = OffLineNeedMoney;
        }
        if (ControllerDayTask.Instence != null)
        {
            ControllerDayTask.Instence.currentAwardMoney = MaxCoin;
        }

        // CheckCanBuy takes the buy flag first, then the maxed flag, then the cost to show.
        if (lengthLevel >= MaxLengthLevel)
        {
            Depth_buySetValue.CheckCanBuy(false, true, 0);
        }
        else
        {
            if (LengthNeedMoney > PlayerAccountDB.GetAllCoin)//金额不足
            {
                Depth_buySetValue.CheckCanBuy(false, false, LengthNeedMoney);
            }
            else
            {
                Depth_buySetValue.CheckCanBuy(true, false, LengthNeedMoney);
            }
        }
        if (netLevel >= MaxStrengthLevel)
        {
            Net_buySetValue.CheckCanBuy(false, true, NetNeedMoney);
        }
        else
        {
            if (NetNeedMoney > PlayerAccountDB.GetAllCoin)//金额不足
            {
                Net_buySetValue.CheckCanBuy(false, false, NetNeedMoney);
            }
            else
            {
                Net_buySetValue.CheckCanBuy(true, false, NetNeedMoney);
            }
        }
        if (LostLevel >= MaxOffLineLevel)
        {
            Lost_buySetValue.CheckCanBuy(false, true, OffLineNeedMoney);
        }
        else
        {
            if (OffLineNeedMoney > PlayerAccountDB.GetAllCoin)//金额不足
            {
                Lost_buySetValue.CheckCanBuy(false, false, OffLineNeedMoney);
            }
            else
            {
                Lost_buySetValue.CheckCanBuy(true, false, OffLineNeedMoney);
            }
        }
    }
    /// <summary>
    /// Counts the round for the statistics and daily task, then loads tasks and fish and hands the
    /// meter bonus to BgMove before hiding the main UI.
    /// </summary>
    public void ClickStart()
    {
        PlayerAccountDB.SetPlayAllGameCount();
        if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.AllPlayGame))
        {
            ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.AllPlayGame);
        }
        GameCount += 1;
        PlayerAccountDB.SetintervalRoundCount_Net(1);
        PlayerAccountDB.SetintervalRoundCount_Depth(1);
        PlayerAccountDB.SetintervalRoundCount_OffLine(1);

        GameConTask.Instence.LoadTask();
        m_TXYuPiao.SetActive(false);
        ControllerCreatFish.Instence.LoadDB();
        BgMove.Instence.LoadAd(lengthAddNum);
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
        // A perfect meter result (30) selects pose index 2 and the perfect effect; any other
        // result selects pose index 1.
        if (lengthAddNum == 30)
        {
            currentPaoGanId = 2;
            m_PerfactTx.SetActive(true);
        }
        else
        {
            currentPaoGanId = 1;
            m_PerfactTx.SetActive(false);
        }
        // Exactly one of the first four pose objects is active at a time, so PlayerList must hold
        // at least four entries.
        for (int i = 0; i < 4; i++)
        {
            if (i == currentPaoGanId)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }

        // Play is enabled 0.6 s after the click through CanStart, and the poses return to index 0
        // at 1 s through ClosePlayer.
        Invoke("CanStart", 0.6f);
        Invoke("ClosePlayer", 1f);
    }

    void CanStart()
    {
        isStart = true;
    }
    void ClosePlayer()
    {
        m_FishCountText.gameObject.SetActive(true);
        ShowFishCount(0);
        BgMove.Instence.m_DepthTextObj.SetActive(true);
        // The start position is set 800 units above this object's local position.
        BgMove.Instence.startPst = transform.localPosition + new Vector3(0, 800, 0);
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
    }
    public void ShowFishCount(int count)
    {
        // The count is clamped to the net capacity; with canNetFish 5, a count of 7 shows "5 / 5"
        // and stores 5.
        if (count > BgMove.Instence.canNetFish)
        {
            count = BgMove.Instence.canNetFish;
        }
        currentFishCount = count;
        m_FishCountText.text = count + " / " + BgMove.Instence.canNetFish;
    }
    public void ShowPlayer()
    {
        // Shows pose 3 and returns to pose 0 two seconds later. CloseYuXian is called here, so
        // showing the player also triggers the settlement.
        VoiceContorller.Instence.PlayChushui();
        for (int i = 0; i < 4; i++)
        {
            if (i == 3)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
        m_Player.SetActive(true);
        CloseYuXian();
        Invoke("ReturnIdle", 2);
    }

    void ReturnIdle()
    {
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
    }
    public void CloseYuXian()
    {
        // isOver makes the settlement run only once per round; ResetData clears the flag for the
        // next round.
        if (!isOver)
        {
            isOver = true;
            m_PstFlyAnimator.enabled = true;
            m_YuXianAndGou.SetActive(false);
            Close();
        }
    }

    void Close()
    {
        // The picture object is moved from the hook onto the canvas at a fixed offset before its
        // fly animation plays.
        m_FishPictureObj.transform.SetParent(m_Canvas);
        m_FishPictureObj.transform.localPosition = new Vector3(-20, 60, 0);
        m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
        m_FishPictureObj.transform.localScale = Vector3.one;
        m_FishPictureObj.GetComponent<Animator>().Play("PictureFly");
        Instence.CreatFinishCoin();
    }
    public void SetXianAndGouPansent(bool isback)
    {
        // Music is swapped to BG3 while the line is out (isback false) and back to the main track
        // when it returns.
        ChangeBgMusic(!isback);
        if (isback)
        {
            // Returning puts the line under the background 840 units down; SetCanvasParent is the
            // opposite placement, 840 units up under the canvas.
            m_YuXianAndGou.transform.SetParent(m_pansentBg);
            m_YuXianAndGou.transform.localScale = Vector3.one;
            m_YuXianAndGou.transform.localPosition = new Vector3(0, -840, 0);
        }
        else
        {
            m_YuXianAndGou.SetActive(true);
            Gou.Instence.SetBoxCollider(false);
        }
    }
    public void SetCanvasParent()
    {
        m_YuXianAndGou.transform.SetParent(m_pansentCanvas);
        m_YuXianAndGou.transform.localScale = Vector3.one;
        m_YuXianAndGou.transform.localPosition = new Vector3(0, 840, 0);
    }
    public void ClickAddDepth()
    {

        // The check uses LengthNeedMoney as cached by the last CheckNeedMoney call; a successful
        // buy re-prices everything through SetTextNumber.
        if (LengthNeedMoney <= PlayerAccountDB.GetAllCoin)//金额足够
        {
            VoiceContorller.Instence.PlayShengJi();
            PlayerAccountDB.SetAllCoin(-LengthNeedMoney);
            PlayerAccountDB.SetDepthLevel();
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpDepth))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpDepth);
            }
            SetTextNumber();
            SetDownCoin();
        }
        else
        {
            // Too few coins leads to a rewarded ad instead; the level is granted later in
            // OnEvent_ShowAD_Click, only if the ad finishes.
            adEnum = AdEnum.AddLength;
            AdmobModeCeShi.Instence.ShowRewardedAd();
        }
    }
    public void ClickAddNet()
    {
        if (NetNeedMoney <= PlayerAccountDB.GetAllCoin)//金额足够
        {
            VoiceContorller.Instence.PlayShengJi();
            PlayerAccountDB.SetAllCoin(-NetNeedMoney);
            PlayerAccountDB.SetNetLevel();
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpNet))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpNet);
            }
            SetTextNumber();
            SetDownCoin();
        }
        else
        {
            adEnum = AdEnum.AddStrength;
            AdmobModeCeShi.Instence.ShowRewardedAd();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddStrength;
        }
    }
    public void ClickAddLostCoin()
    {
        if (OffLineNeedMoney <= PlayerAccountDB.GetAllCoin)//金额足够
        {
            VoiceContorller.Instence.PlayShengJi();
            PlayerAccountDB.SetAllCoin(-OffLineNeedMoney);
            PlayerAccountDB.SetLostLevel();
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpOffline))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpOffline);
            }
            SetTextNumber();
            SetDownCoin();
        }
        else
        {
            adEnum = AdEnum.AddOffline;
            AdmobModeCeShi.Instence.ShowRewardedAd();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddOffline;
        }
    }

    public void ClickEnegy()//抽取能量值 开始 结束
    {
        // While the guide flag is 1, the meter cannot be used; ShowZhiYin shows the guide panel
        // under the same condition.
        if (PlayerAccountDB.GetFirstGetNewFish == 1)
            return;
        if (!NotCanClickPanel)
        {

            m_UIObj.SetActive(false);
            VoiceContorller.Instence.PlayDianjiBtn();
            // The first click starts the meter; CancelInvoke first prevents a second repeating
            // timer from stacking.
            if (!isStartChouQuEnegy)
            {
                isStartChouQuEnegy = true;
                CancelInvoke("AddEnemgy");
                InvokeRepeating("AddEnemgy", 0, 0.02f);
            }
            else
            {
                isStartChouQuEnegy = false;
                // After the second click, NotCanClickPanel blocks further clicks until ResetData
                // clears it.
                NotCanClickPanel = true;
                // Bands: above 95 gives +30 (index 0), above 80 up to 95 gives +15, above 25 up to
                // 80 gives 0, and 25 or less gives -15 (index 3).
                if (powerValue > 95)
                {
                    m_text.text = "+30M";
                    lengthAddNum = 30;
                    m_EnegyImage.fillAmount = 1;
                    powerId = 0;
                    VoiceContorller.Instence.PlayPerfact();
                    if (GameConTask.Instence.m_TaskEnum == TaskEnum.PowerSliderPerfact)
                    {
                        GameConTask.Instence.CurrentFirstTaskFinishCount += 1;
                        GameConTask.Instence.CheckTaskRate();
                    }

                    AchiveTaskSaveDB.SetAchieveAllPerfact(1);
                    if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.Perfact))
                    {
                        ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.Perfact);
                    }
                }
                else if (powerValue > 80 && powerValue <= 95)
                {
                    m_text.text = "+15M";
                    lengthAddNum = 15;
                    powerId = 1;
                    VoiceContorller.Instence.PlayGreat();
                }
                else if (powerValue > 25 && powerValue <= 80)
                {
                    m_text.text = "";
                    lengthAddNum = 0;
                    powerId = 2;
                    VoiceContorller.Instence.PlayGood();
                }
                else
                {
                    m_text.text = "-15M";
                    lengthAddNum = -15;
                    powerId = 3;
                    VoiceContorller.Instence.PlayBad();
                }
                m_PowerImage.sprite = PowerResultSpriteList[powerId];
                // Only the perfect result plays "Power0"; every other band plays "Power1".
                if (powerId > 0)
                {
                    m_PowerAnimator.Play("Power1");
                }
                else
                {
                    m_PowerAnimator.Play("Power0");
                }

                ClickStart();
            }
        }
    }

    //结算
    public void CreatFinishCoin()//显示获取的金币
    {
        // The picture objects are destroyed 1 s later, after the remaining fish are deleted. New
        // ids are recorded before SortFishList, because CreatCoin's new-fish marks depend on
        // CurrentNewFishList.
        Invoke("DestoryPicture", 1f);
        ControllerCreatFish.Instence.DeleteAll();
        CheckHaveNewFish(FishList);
        SortFishList();

        // The popups are spread over count/10 + 1 seconds, capped at 4.5. For example, 20 fish
        // give 3 s, or one coin every 0.15 s, and 50 fish hit the cap at 0.09 s per coin.
        float TimeCount = ((FishList.Count) / 10f) + 1;
        if (TimeCount > 4.5f)
        {
            TimeCount = 4.5f;
        }


        coinInterval = TimeCount / (FishList.Count);


        // The first coin appears after 1 s.
        InvokeRepeating("CreatCoin", 1.0f, coinInterval);
    }
    void SortFishList()//鱼的排序
    {


        // Owning gold doubles the base coins and both percent bonuses in place before they are
        // combined.
        if (PlayerAccountDB.GetHaveGold == 1)
        {
            CurrentCoinNumber *= 2;
            CurrentAddRate *= 2;
            FishRodAddCoin *= 2;
        }
        DefaultCoinCount = CurrentCoinNumber;
        // Integer math: 500 coins with a rate of 10 and a rod bonus of 5 give 500 × 115 / 100 =
        // 575.
        CurrentCoinNumber = CurrentCoinNumber * (100 + CurrentAddRate + FishRodAddCoin) / 100;
        // 钓够xxx金币
        if (GameConTask.Instence.m_TaskEnum == TaskEnum.AllEarnToFishMoney)
        {
            GameConTask.Instence.CurrentFirstTaskFinishCount += CurrentCoinNumber;
            GameConTask.Instence.CheckTaskRate();
        }


        // Bubble sort, so CreatCoin and CreatRate present fish in ascending id order.
        for (int i = 0; i < FishList.Count - 1; i++)//升序排序
        {
            for (int k = 0; k < FishList.Count - 1 - i; k++)
            {
                if (FishList[k] > FishList[k + 1])
                {
                    int fishId = FishList[k + 1];
                    FishList[k + 1] = FishList[k];
                    FishList[k] = fishId;
                }
            }
        }
        for (int i = 0; i < SpecialFishList.Count - 1; i++)//升序排序
        {
            for (int k = 0; k < SpecialFishList.Count - 1 - i; k++)
            {
                if (SpecialFishList[k] > SpecialFishList[k + 1])
                {
                    int fishId = SpecialFishList[k + 1];
                    SpecialFishList[k + 1] = SpecialFishList[k];
                    SpecialFishList[k] = fishId;
                }
            }
        }
        for (int i = 0; i < RateFishList.Count - 1; i++)//升序排序
        {
            for (int k = 0; k < RateFishList.Count - 1 - i; k++)
            {
                if (RateFishList[k] > RateFishList[k + 1])
                {
                    int fishId = RateFishList[k + 1];
                    RateFishList[k + 1] = RateFishList[k];
                    RateFishList[k] = fishId;
                }
            }
        }
    }
    void ShowCurrentCoinText(int coin)
    {
        // A positive amount adds to the counter, capped at the final total. Zero or less ends the
        // settlement: the full amount is saved and shown, then the next screen is chosen.
        if (coin > 0)
        {
            AddNumber += coin;
            if (AddNumber > CurrentCoinNumber)
            {
                AddNumber = CurrentCoinNumber;
            }
            m_getCoinText.text = UmengAnalytics.Instence.CoinRate(AddNumber);
            m_CoinAnimator.Play("CurrentText");
        }
        else
        {

            PlayerAccountDB.SetCurrentCoin(CurrentCoinNumber);
            AddNumber = CurrentCoinNumber;
            m_getCoinText.text = UmengAnalytics.Instence.CoinRate(AddNumber);

            Invoke("NotShowCoin", 0.3f);
            // New fish lead to the photo and the picture panel. Otherwise an owned box opens its
            // panel, or the over panel opens after 0.5 s.
            if (CurrentNewFishList.Count > 0)
            {
                ZhaoXiang();
                Invoke("ShowNewFishPicture", 0.5f);
            }
            else
            {
                if (PlayerAccountDB.GetHaveBox == 1)
                {
                    m_OpenBoxPanel.SetActive(true);
                }
                else
                {
                    Invoke("LoadOverScene", 0.5f);
                }
            }
        }
    }
    void NotShowCoin()
    {
        m_getCoinText.text = "";
    }

    void DestoryPicture()
    {
        for (int i = 0; i < FishPicListObj.Count; i++)
        {
            Destroy(FishPicListObj[i]);
        }
        FishPicListObj.Clear();
    }
    [Tooltip("加金币时长")]
    float coinInterval;
    public GameObject m_ChriBtn;
    public Animator m_AddNetAnimator;
    public Animator m_AddDepthAnimator;
    public Animator m_AddOfflineAnimator;
    void CreatCoin()
    {
        // One fish per tick. A fish type other than normal or special keeps whatever prefab the
        // previous tick used.
        if (CurrentFishCount < FishList.Count)
        {
            VoiceContorller.Instence.PlayPuTongJieSuan();
            GameFishDataTableInfo fishInfo = LoadGameConfigDB.Instance.GetFishInfo(FishList[CurrentFishCount]);
            bool isnew = false;
            //普通鱼
            if (fishInfo.m_FishEnum == FishEnum.NormalFish)
            {
                currentCoinPrefab = m_CoinPrefab;
                // A new id is marked only on its first occurrence in this settlement;
                // LinShiCurrentNewFishList records ids already marked.
                if (CurrentNewFishList.Contains(FishList[CurrentFishCount]))
                {
                    if (LinShiCurrentNewFishList.Contains(FishList[CurrentFishCount]))
                    {
                        isnew = false;
                    }
                    else
                    {
                        isnew = true;
                        LinShiCurrentNewFishList.Add(FishList[CurrentFishCount]);
                    }
                }
            }
            else if (fishInfo.m_FishEnum == FishEnum.SpecailFish)
            {
                currentCoinPrefab = m_SpecialFishCoinPrefab;
            }

            // The counter gets double value with gold, while the popup text below always shows the
            // fish's base value.
            if (PlayerAccountDB.GetHaveGold == 1)
            {
                ShowCurrentCoinText(fishInfo.Valuable * 2);
            }
            else
            {
                ShowCurrentCoinText(fishInfo.Valuable);
            }


            GameObject m_CurrentGetCoinPicture = Instantiate(currentCoinPrefab, transform.position, Quaternion.identity);
            m_CurrentGetCoinPicture.GetComponent<ChangeImageToNum>().damage = "+$" + fishInfo.Valuable.ToString();
            m_CurrentGetCoinPicture.GetComponent<ChangeImageToNum>().isNew = isnew;
            m_CurrentGetCoinPicture.GetComponent<ChangeImageToNum>().spr = fishInfo.m_NewFishSprite;

            m_CurrentGetCoinPicture.transform.SetParent(m_CoinPansent);
            m_CurrentGetCoinPicture.transform.localScale = Vector3.one;
            m_CurrentGetCoinPicture.transform.localPosition = Vector3.zero;
            CurrentFishCount++;
        }
        else
        {
            // After the last normal fish, unseen rare ids are recorded and CreatRate takes over
            // every 0.3 s, replacing this timer.
            CheckHaveNewFish(RateFishList);
            InvokeRepeating("CreatRate", 0f, 0.3f);
            CancelInvoke("CreatCoin");
        }
    }



    //最优钓鱼
    void CreatRate()
    {
        // Each rare fish adds a bonus to the counter, which ShowCurrentCoinText still caps at
        // CurrentCoinNumber.
        if (CurrentRateFishCount < RateFishList.Count)
        {
            GameFishDataTableInfo fishInfo = LoadGameConfigDB.Instance.GetFishInfo(RateFishList[CurrentRateFishCount]);
            VoiceContorller.Instence.PlayXiYouYu();
            GameObject m_CurrentGetCoinPicture = Instantiate(m_BestFishCoinPrefab, transform.position, Quaternion.identity);
            m_CurrentGetCoinPicture.GetComponent<ChangeImageToNum>().damage = "+$15%";

            m_CurrentGetCoinPicture.GetComponent<ChangeImageToNum>().spr = fishInfo.m_NewFishSprite;

            m_CurrentGetCoinPicture.transform.SetParent(m_CoinPansent);
            m_CurrentGetCoinPicture.transform.localScale = Vector3.one;

            if (PlayerAccountDB.GetHaveGold == 1)
            {
                // With DefaultCoinCount 200 and rod bonus 5, the bonus is 200 × 120 / 100 = 240,
                // doubled to 480 with gold; integer division happens before the doubling.
                ShowCurrentCoinText(DefaultCoinCount * (115 + FishRodAddCoin) / 100 * 2);
            }
            else
            {
                ShowCurrentCoinText(DefaultCoinCount * (115 + FishRodAddCoin) / 100);

            }

            m_CurrentGetCoinPicture.transform.localPosition = Vector3.zero;
            CurrentRateFishCount++;
        }
        else
        {
            // A zero call finishes the settlement and hides the catch counter.
            ShowCurrentCoinText(0);
            m_FishCountText.gameObject.SetActive(false);
            CancelInvoke("CreatRate");
        }
    }
    void CheckHaveNewFish(List<int> fishidList)//检测是否有新鱼
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
        // An id that repeats in the list is added once, because after its first pass it is already
        // in OwnFishList. Both stored lists are saved right after each new id.
        for (int i = 0; i < fishidList.Count; i++)
        {
            if (!OwnFishList.Contains(fishidList[i]))
            {
                PlayerAccountDB.SetHaveNewFish(1);
                OwnFishList.Add(fishidList[i]);
                NewFishList.Add(fishidList[i]);
                CurrentNewFishList.Add(fishidList[i]);
                OwnFisnIdDB.Instance.SaveTime(OwnFishList);
                NewFishDB.Instance.SaveTime(NewFishList);
            }
        }
        // Clearing here lets CreatCoin mark each new id again on its first occurrence.
        LinShiCurrentNewFishList.Clear();
    }
    /// <summary>
    /// Single-id form of CheckHaveNewFish: it returns true only when the id was unseen and has just
    /// been recorded.
    /// </summary>
    public bool CheckIsNewFish(int id)
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
        if (!OwnFishList.Contains(id))
        {
            PlayerAccountDB.SetHaveNewFish(1);
            OwnFishList.Add(id);
            NewFishList.Add(id);
            CurrentNewFishList.Add(id);
            OwnFisnIdDB.Instance.SaveTime(OwnFishList);
            NewFishDB.Instance.SaveTime(NewFishList);
            return true;
        }
        else
        {
            return false;
        }
    }
    public void ZhaoXiang()
    {
        // Runs once per round even when CurrentNewFishList is empty, so a later call in the same
        // round does nothing.
        if (zhaoxiangCount == 0)
        {
            if (CurrentNewFishList.Count > 0)
            {
                m_ZhaoXInagAnimator.Play("ZhaoXiang");
                VoiceContorller.Instence.PlayKaCha();
                PlayerAccountDB.AddFirstGetNewFish();
            }
            zhaoxiangCount++;
        }
    }

    void ShowNewFishPicture()
    {
        m_PicturePanel.SetActive(true);
        m_getCoinText.text = "";
    }
    void CanShowOver()
    {
        AddNumber = CurrentCoinNumber;
    }
    void LoadOverScene()
    {
        m_TXYuPiao.SetActive(false);
        m_OverPanel.SetActive(true);
        // The over panel and the fish home button both set this flag from 0 to 1.
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }
    }
    void ShowZhiYin()//指引
    {

        // The guide panel shows while the flag is 1, the same condition that blocks ClickEnegy.
        if (PlayerAccountDB.GetFirstGetNewFish == 1)
        {
            m_ZhiYinPanel.SetActive(true);
        }
        else
        {
            m_ZhiYinPanel.SetActive(false);
        }
    }
    public void ClickShopBtn()//打开商店
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_ShopPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        // The shop hides the main UI, the CD object and the background; no code in this class
        // makes them active again except ResetData, which restores only the UI and the CD.
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
        m_MainBgObj.SetActive(false);
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Open_Shop();
        }
    }
    public void ClickTaskBtn()//打开任务
    {
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
        m_TaskPanel.SetActive(true);
    }
    public void ClickFishHomeBtn()//打开鱼类
    {
        // While the guide flag is 1, the guide is moved to its page at index 1 before the fish
        // home panel opens.
        if (PlayerAccountDB.GetFirstGetNewFish == 1)
        {
            m_ZhiYinPlayer.Index = 1;
            m_ZhiYinPlayer.OpenPage();
        }
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
        m_FishHomePanel.SetActive(true);
        m_MainBgObj.SetActive(false);
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Open_FishHome();
        }
    }
    public void ClickChriBtn()
    {
        m_ChriPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
    }
}
