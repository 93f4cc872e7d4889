/*
 * Runs the end-of-round panel. On enable it shows the total and round coin counts, shows the task
 * text and randomly offers either a double or a triple collect button. Plain collect pays the
 * round coins at rate 1 and may show an interstitial. The double and triple buttons store adEnum
 * and request a rewarded ad; a Finished result, delivered through the listener added in Start,
 * pays at rate 2 or 3. AddCoin pays through UI_GameController, resets the scene, hides the panel
 * and schedules ShowStarPanel, which opens at most one follow-up: an activity fish, the gold
 * purchase panel or the rating panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_OverScript : MonoBehaviour
{

    public Text m_OverAllCoinText, m_OverCurrentCoinText;
    /// <summary>
    /// Round coins are read in ShowText; AddCoin multiplies this value in place before paying it
    /// out.
    /// </summary>
    int CurrentCoinNumber;
    public GameObject m_Player;
    public Text m_TaskText;
    public GameObject m_TaskPage;

    public GameObject m_DoubleCoin, m_ThreeCoin;

    public GameObject m_MainPageTskPanel;

    public ControllerPlayerCreat m_ControllerPlayerCreat;
    /// <summary>
    /// Holds the last task info looked up. When GetTaskGot is not 0, the task text shows whatever
    /// this already holds, which starts as a default instance.
    /// </summary>
    GameTaskDataTableInfo Info = new GameTaskDataTableInfo();

    public GameObject m_StarPanel, m_BuyGoldGouPanel, m_SurveyPanel;
    /// <summary>
    /// Records which reward the pending rewarded ad is for. The double and triple buttons set it,
    /// and it is reset to None after every ad result and on plain collect.
    /// </summary>
    public AdEnum adEnum;
    bool isHaveGoldGou;
    bool isShowStar;
    bool isHaveSurvey;
    public List<GameObject> PlayerParentList = new List<GameObject>();
    void OnEnable()
    {
        ShowText();

        ShoeTaskDirction();
        ControllerFlyFish.Instence.SetNotShowFlyFish();
    }

    void Start()
    {
        // The listener stays registered while the panel is disabled, so adEnum is what ties an
        // incoming ad result to this panel's buttons.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }


    void OnEvent_ShowAD_Click(ShowResult_Ad result)
    {
        print(adEnum + "标记");
        // Any result other than Finished pays nothing. adEnum is cleared either way, so a later
        // result with no button pressed pays nothing.
        if (result == ShowResult_Ad.Finished)
        {
            if (adEnum == AdEnum.CollectX2_Over || adEnum == AdEnum.CollectX3_Over)
            {
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdCollectX2X3_Succeed");
                }
            }
            if (adEnum == AdEnum.CollectX2_Over)
            {
                AddCoin(2);

            }
            else if (adEnum == AdEnum.CollectX3_Over)
            {
                AddCoin(3);
            }
        }
        adEnum = AdEnum.None;
    }
    void ShoeTaskDirction()
    {
        if (PlayerAccountDB.GetTaskGot == 0)//获取任务，显示上次已完成的任务
        {
            Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.GetFinishTaskId);
        }
        m_TaskText.text = Info.EnDirection;

        // Integer Random.Range excludes the upper bound, giving 0 to 99. Values 31 to 99 (69 of
        // 100) show the double button, and 0 to 30 (31 of 100) show the triple button.
        int ShowIndex = Random.Range(0, 100);

        if (ShowIndex > 30)
        {
            m_DoubleCoin.SetActive(true);
            m_ThreeCoin.SetActive(false);
        }
        else
        {
            m_DoubleCoin.SetActive(false);
            m_ThreeCoin.SetActive(true);
        }
        UI_GameController.Instence.m_UIObj.SetActive(true);
    }

    //设置当前选择的鱼竿和玩家
    public void SetCurrentPlayerShow()
    {
        // Only ids 50 and 51 are handled; any other id leaves both parents and m_Player as they
        // are.
        if (PlayerAccountDB.GetCurrentPlayerId == 50)
        {
            PlayerParentList[0].SetActive(true);
            PlayerParentList[1].SetActive(false);

            ShowFishRodPlayer(PlayerParentList[0].transform);

        }
        else if (PlayerAccountDB.GetCurrentPlayerId == 51)
        {
            PlayerParentList[0].SetActive(false);
            PlayerParentList[1].SetActive(true);

            ShowFishRodPlayer(PlayerParentList[1].transform);

        }
    }
    //显示鱼竿和玩家
    void ShowFishRodPlayer(Transform tra)
    {
        m_Player.SetActive(false);
        // The current fishing rod id is used directly as a child index under the chosen parent, so
        // that parent's children must be ordered to match rod ids.
        m_Player = tra.GetChild(PlayerAccountDB.GetCurrentFishRodId).gameObject;
        m_Player.SetActive(true);
    }

    /// <summary>
    /// 显示数据
    /// </summary>
    void ShowText()
    {
        CurrentCoinNumber = PlayerAccountDB.GetCurrentCoin;
        // Both counts pass through UmengAnalytics.CoinRate before being shown as text.
        m_OverAllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin).ToString();
        m_OverCurrentCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentCoinNumber).ToString();

        DayTaskSaveDB.SetTodayPlayGameCount(1);
    }
    /// <summary>
    /// 普通收获
    /// </summary>
    public void ClickCollect()
    {
        VoiceContorller.Instence.PlayCoinFly();
        AddCoin(1);

        adEnum = AdEnum.None;
        // The interstitial can only appear after more than 10 played games, with GetHaveAds at 0,
        // and a roll above 40, which is 59 of the 100 possible values.
        if (PlayerAccountDB.GetPlayGameCount > 10)
        {
            int ShowIndex = Random.Range(0, 100);

            if (PlayerAccountDB.GetHaveAds == 0 && ShowIndex > 40)//没有购买充值
            {
                AdmobModeCeShi.Instence.ShowInterstitialAd();

            }
        }


    }


    //两倍的
    public void ClickDoubleBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();

        adEnum = AdEnum.CollectX2_Over;
        AdmobModeCeShi.Instence.ShowRewardedAd();


        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Collect_OverX2();
        }
    }
    //三倍
    public void ClickThreeBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        adEnum = AdEnum.CollectX3_Over;


        AdmobModeCeShi.Instence.ShowRewardedAd();
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Collect_OverX2();
        }
    }

    //增加钱
    void AddCoin(int rate)
    {

        // For example, 120 round coins collected through the triple button become 360; rate 1 pays
        // 120 unchanged and skips the doubled-coin effect and the flying coin.
        CurrentCoinNumber *= rate;
        if (rate > 1)
        {
            m_DoubleCoinTX.SetActive(true);
            CreatFlyCoin();
        }

        UI_GameController.Instence.RepatingAddCoin(CurrentCoinNumber, true);

        GameConTask.Instence.LoadTask();


        // Sets the offline-coin flag after the first paid round; later rounds leave it at 1.
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }

        UI_GameController.Instence.m_TXYuPiao.SetActive(true);
        ControllerFlyFish.Instence.CalValve();



        // ResatData recreates the player and resets the background and UI_GameController before
        // this panel deactivates itself.
        ResatData();

        Invoke("ShowStarPanel", 0.7f);

        Invoke("NotShowCoinTX", 3f);
        gameObject.SetActive(false);
    }
    public GameObject m_DoubleCoinTX;

    public Animator m_flyCoinPrefab;
    public Transform m_flyCoinPansentTransf;
    void CreatFlyCoin()
    {
        // Each flying coin is a fresh instance under m_flyCoinPansentTransf, placed 180 units
        // above the parent's origin and destroyed after one second.
        Animator uCoin = Instantiate(m_flyCoinPrefab);
        uCoin.gameObject.SetActive(true);
        uCoin.transform.SetParent(m_flyCoinPansentTransf);
        uCoin.transform.localPosition = new Vector3(0, 180, 0);
        uCoin.transform.localScale = Vector3.one;
        uCoin.Play("Task_cion");
        Destroy(uCoin.gameObject, 1f);
    }
    void NotShowCoinTX()
    {
        m_DoubleCoinTX.SetActive(false);
    }
    void ResatData()
    {
        m_ControllerPlayerCreat.CreatPlayer();

        //背景重置
        BgMove.Instence.ResetData();
        UI_GameController.Instence.ResetData();
    }


    //弹出超级鱼
    public GameObject m_ActivityFishObjPrefab;
    public Image m_ActivityFishImage;
    public List<Sprite> ActivityFishSpriteList = new List<Sprite>();//活动期间限定的鱼图片

    void CreatFlyActivityFish()
    {
        GameObject uFish = Instantiate(m_ActivityFishObjPrefab);
        uFish.gameObject.SetActive(true);
        uFish.transform.SetParent(m_flyCoinPansentTransf);
        uFish.transform.localPosition = new Vector3(0, 0, 0);
        uFish.transform.localScale = Vector3.one;

        // Expects the prefab's first child to carry the Image. NewUnlockIndex from LimitActivity
        // must be a valid index into ActivityFishSpriteList.
        m_ActivityFishImage = uFish.transform.GetChild(0).GetComponent<Image>();


        m_ActivityFishImage.sprite = ActivityFishSpriteList[LimitActivity.Instence.NewUnlockIndex];

        VoiceContorller.Instence.PlayShowActivityFish();
        Destroy(uFish.gameObject, 1.5f);
    }
    void ShowStarPanel()
    {

        // These flags are reset on every call; only isHaveGoldGou feeds the rating check further
        // down.
        isHaveGoldGou = false;

        //是否显示解锁鱼
        if (LimitActivitySaveDB.GetHaveDay() > 0)
        {
            LimitActivity.Instence.ShowNewFishUnilock();

        }
        else
        {
            LimitActivity.Instence.IsNewUnlock = false;
        }
        if (LimitActivity.Instence.IsNewUnlock)
        {
            CreatFlyActivityFish();
        }

        //显示购买广告
        if (!LimitActivity.Instence.IsNewUnlock && PlayerAccountDB.GetHaveGold == 0)
        {
            if (PlayerAccountDB.GetOnDayShowGoldCount == 0)
            {
                if (PlayerAccountDB.GetOnDayPlayAllGameCount >= 15)
                {
                    m_BuyGoldGouPanel.SetActive(true);
                    isHaveGoldGou = true;
                    PlayerAccountDB.SetOnDayShowGoldCount(1);
                }
            }
            else if (PlayerAccountDB.GetOnDayShowGoldCount == 1)
            {
                if (PlayerAccountDB.GetOnDayPlayAllGameCount >= 60)
                {
                    m_BuyGoldGouPanel.SetActive(true);
                    isHaveGoldGou = true;
                    PlayerAccountDB.SetOnDayShowGoldCount(1);

                }
            }
            else if (PlayerAccountDB.GetOnDayShowGoldCount == 2)
            {
                if (PlayerAccountDB.GetOnDayPlayAllGameCount >= 150)
                {
                    isHaveGoldGou = true;
                    m_BuyGoldGouPanel.SetActive(true);
                    PlayerAccountDB.SetOnDayShowGoldCount(1);
                }
            }
        }
        // isHaveSurvey is false at this point, so the rating branch depends only on the activity
        // fish and the gold panel.
        isHaveSurvey = false;

        isShowStar = false;
        if (!LimitActivity.Instence.IsNewUnlock && !isHaveGoldGou && !isHaveSurvey)
        {
            // The rating panel opens on exactly the 8th played game, and on the 30th or 130th only
            // while GetGoComment is 0. Any other count hides it.
            if (PlayerAccountDB.GetPlayGameCount == 8)
            {
                
                    isShowStar = true;
                    m_StarPanel.SetActive(true);
               

            }
            else if (PlayerAccountDB.GetPlayGameCount == 30)
            {
                if (PlayerAccountDB.GetGoComment == 0)
                {
                   
                     isShowStar = true;
                    m_StarPanel.SetActive(true);
                }
            }
            else if (PlayerAccountDB.GetPlayGameCount == 130)
            {
                if (PlayerAccountDB.GetGoComment == 0)
                {
                     isShowStar = true;
                    m_StarPanel.SetActive(true);
                }
            }
            else
            {
                m_StarPanel.SetActive(false);
            }
        }
    }
}
