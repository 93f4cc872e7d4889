/*
 * Awards coins for time spent away. On start and on application pause, SaveDate flips
 * PlayerAccountDB's enter-game flag. When it flips from 1 to 0, the reward is computed from
 * PlayerLevelTimeDB and shown in a panel, or only as text when there is no network. When it flips
 * from 0 to 1 with network present, the current time is saved instead. The collect button credits
 * the reward once. The double button starts a rewarded ad, and the ad event handler credits twice
 * the amount when that ad finishes.
 */
using GoogleMobileAdsMediation;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OffLine : MonoBehaviour
{

    public GameObject m_OffLinePanel;   //离线界面

    public Text m_AddLineCoinText;  //离线增加金币

    public Text m_OffLineCoinText;  //离线增加金币

    //x2添加金币数
    public int AddCoinCount;

    public Text mLogTxt;

    /// <summary>
    /// Marks which ad request is pending; set by ClickCollectDouble and reset after every ad
    /// result.
    /// </summary>
    public AdEnum adEnum = AdEnum.None;


    private StringBuilder m_sLog = new StringBuilder();



    void Start()
    {
        Application.targetFrameRate = 60;

        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);

        SaveDate();
    }


    /// <summary>
    /// Doubles the reward only for a finished ad requested by the double button. Resetting adEnum
    /// after any result keeps a later, unrelated ad from paying it again.
    /// </summary>
    private void OnEvent_ShowAD_Click(ShowResult_Ad result)
    {
        print("广告30+标记");
        print(adEnum + "标记");
        if (result == ShowResult_Ad.Finished)
        {
            if (adEnum == AdEnum.CollectX2_Offline)
            {
                print("广告34+标记");
                //离线金币collect x2
                UI_GameController.Instence.RepatingAddCoin(AddCoinCount * 2, false);
                print("广告35+标记");
                m_OffLinePanel.SetActive(false);
                print("广告36+标记");

                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdOfflineCollect_Succeed");
                }
            }


            if (adEnum != AdEnum.None)
            {
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }
            }
        }
        adEnum = AdEnum.None;
    }

    /// <summary>
    /// Appends a time-stamped line and shows the whole growing log when a text field is assigned.
    /// </summary>
    private void ShowMsg(string msg)
    {
        m_sLog.AppendLine(string.Format("{0}  {1}", Time.time, msg));

        if (mLogTxt != null)
        {
            mLogTxt.text = m_sLog.ToString();
        }
    }



    /// <summary>
    /// Each call flips the enter-game flag again through SaveDate.
    /// </summary>
    void OnApplicationPause()
    {
        SaveDate();
    }

    void Update()
    {
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    private void SaveDate()
    {
        // Flips the flag; going from 0 to 1 also clears the added-offline-coin flag.
        if (PlayerAccountDB.GetEnterGame == 0)
        {
            PlayerAccountDB.SetEnterGame(1);
            if (PlayerAccountDB.GetYetAddOffLineCoin == 1)
            {
                PlayerAccountDB.SetYetAddOffLineCoin(0);
            }
        }
        else
        {
            PlayerAccountDB.SetEnterGame(0);
        }

        // On the first run ever, only the first-enter flag is set and no reward is computed.
        if (PlayerAccountDB.FirstEnter == 0)
        {
            PlayerAccountDB.SetFirstEnter(1);
            return;
        }
        if (PlayerAccountDB.GetEnterGame == 0)
        {
            // With no network, the reward is computed and only m_OffLineCoinText is filled; this
            // branch does not change the panel.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                CacluOffLineCoin();

                if (UI_UnityAds.Instance != null)
                {
                    UI_UnityAds.Instance.OfflineSNoNetWork();
                }

                if (AddCoinCount <= 0)
                {
                    m_OffLineCoinText.text = string.Empty;
                }
                else
                {
                    m_OffLineCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoinCount);
                }
            }
            else
            {
                CacluOffLineCoin();
                if (AddCoinCount <= 0)
                {
                    m_OffLinePanel.SetActive(false);
                }
                else
                {
                    m_OffLinePanel.SetActive(true);
                    m_AddLineCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoinCount);
                }
            }
        }
        else
        {
            // Saves the time only when the network is reachable; the next reward is measured from
            // it.
            if (Application.internetReachability != NetworkReachability.NotReachable)
                PlayerLevelTimeDB.Instance.SaveUseEnegyDate();
        }
    }

    /// <summary>
    /// Whole minutes away come from seconds / 60. Up to 1 minute gives nothing, and the time is
    /// capped at 240 minutes. Each minute pays (int)(13.6 * 2.72^(0.2075 * level)); e.g. 600 s at
    /// level 0 gives 10 * 13 = 130.
    /// </summary>
    private void CacluOffLineCoin()
    {
        int offlineSeconds = PlayerLevelTimeDB.Instance.GetAddEnegy();
        if (offlineSeconds / 60 <= 1)
        {
            AddCoinCount = 0;
        }
        else
        {
            if (offlineSeconds / 60 >= 240)
            {
                offlineSeconds = 240 * 60;
            }
            AddCoinCount = offlineSeconds / 60 * (int)(13.6f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB.GetLostLevel));

        }
    }

    /// <summary>
    /// Credits the plain amount once, refreshes the coin text and closes the panel.
    /// </summary>
    public void ClickCollectBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        UI_GameController.Instence.RepatingAddCoin(AddCoinCount, false);

        if (UI_GameController.Instence != null)
        {
            UI_GameController.Instence.SetTextNumber();
        }
        m_OffLinePanel.SetActive(false);
    }

    /// <summary>
    /// collect X2点击
    /// </summary>
    public void ClickCollectDouble()
    {
        VoiceContorller.Instence.PlayDianjiBtn();

        //播放广告

        adEnum = AdEnum.CollectX2_Offline;

        AdmobModeCeShi.Instence.ShowRewardedAd();

        UI_UnityAds.Instance.CurrentAdEnum = AdEnum.CollectX2_Offline;

        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Collect_OfflineX2();
        }
    }


}
