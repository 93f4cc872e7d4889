/*
 * Sets the look of one upgrade slot, for net, depth or offline, from whether it is maxed or
 * affordable and what it costs. When the player cannot afford it, CheckCanBuy loads a saved round
 * counter and ad flag for the slot's id, may start or end an ad offer, and saves any change back
 * to PlayerAccountDB. The fields ShowLookAd and IntervalGameCount hold copies of those saved
 * values, so they are current only after an unaffordable check.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySetValue : MonoBehaviour
{
    /// <summary>
    /// Picks which saved counter and flag pair the ad logic reads and writes.
    /// </summary>
    public int id = 1;

    public Image m_BgImag;
    public Image m_coinImage;
    public Sprite m_CanBuySprite;
    public Sprite m_NotCanBuySprite;
    public Sprite m_coinColor;
    public Sprite m_coinHui;
    public Text m_ValueText;
    public Text m_NeedCoinText;

    public Button m_clickBtn;
    public GameObject m_MaxObj;
    public GameObject m_AdObj;
    public GameObject m_coinObj;
    /// <summary>
    /// 0 means no ad offer and 1 means the offer is showing, matching the saved flag for this id.
    /// </summary>
    public int ShowLookAd = 0;
    /// <summary>
    /// Rounds since the last offer, as counted in saved data; it is only refreshed on the
    /// unaffordable path.
    /// </summary>
    public int IntervalGameCount;

    public Color m_MeiHongColor = new Color();
    public Color m_HuiColor = new Color();
    public Color m_GreenColor = new Color();

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// id 1 is net, 2 is depth, and any other value is offline; the same mapping is used when
    /// saving below.
    /// </summary>
    void SetIntervalGameCount()
    {
        if (id == 1)
        {
            IntervalGameCount = PlayerAccountDB.GetintervalRoundCount_Net;
            ShowLookAd = PlayerAccountDB.GetCanLookAd_Net;
        }
        else if (id == 2)
        {
            IntervalGameCount = PlayerAccountDB.GetintervalRoundCount_Depth;
            ShowLookAd = PlayerAccountDB.GetCanLookAd_Depth;
        }
        else
        {
            IntervalGameCount = PlayerAccountDB.GetintervalRoundCount_OffLine;
            ShowLookAd = PlayerAccountDB.GetCanLookAd_OffLine;
        }
    }

    /// <summary>
    /// isMax wins over isCanBuy, and needCoin matters only when neither is set. For example, with
    /// needCoin 30000, a saved counter of 6, flag 0 and a roll of 12, the ad look is shown; with a
    /// roll of 50 the slot is greyed out.
    /// </summary>
    public void CheckCanBuy(bool isCanBuy, bool isMax, long needCoin)
    {
        if (isMax)
        {
            m_coinObj.SetActive(false);
            m_AdObj.SetActive(false);
            m_MaxObj.SetActive(true);
            m_BgImag.sprite = m_NotCanBuySprite;
            // Disabling the Button component stops clicks while the slot stays visible.
            m_clickBtn.enabled = false;
            m_ValueText.color = m_HuiColor;
            m_NeedCoinText.color = m_HuiColor;
        }
        else
        {
            if (isCanBuy)
            {
                m_coinObj.SetActive(true);
                m_AdObj.SetActive(false);
                m_MaxObj.SetActive(false);
                m_BgImag.sprite = m_CanBuySprite;
                m_clickBtn.enabled = true;
                m_ValueText.color = m_GreenColor;
                m_NeedCoinText.color = m_MeiHongColor;
                m_coinImage.sprite = m_coinColor;
            }
            else///0元，左上角广告按钮
            {
                // Reloads the saved values on every unaffordable check so the offer state carries
                // across rounds and scenes.
                SetIntervalGameCount();
                // An unaffordable upgrade costing 25000 or more may offer an ad at 30% odds once 5
                // or more rounds have passed; the round counter is reset to -1 when the offer
                // starts.
                if (needCoin >= 25000 && IntervalGameCount >= 5 && ShowLookAd == 0)
                {
                    int value = UnityEngine.Random.Range(0, 100);
                    if (value < 30)
                    {
                        ShowLookAd = 1;
                        // Setting the local copy to 0, below 3, keeps the end check just below
                        // from cancelling the new offer in the same call.
                        IntervalGameCount = 0;
                        if (id == 1)
                        {
                            PlayerAccountDB.SetintervalRoundCount_Net(-1);
                            PlayerAccountDB.SetCanLookAd_Net(1);
                        }
                        else if (id == 2)
                        {
                            PlayerAccountDB.SetintervalRoundCount_Depth(-1);
                            PlayerAccountDB.SetCanLookAd_Depth(1);
                        }
                        else
                        {
                            PlayerAccountDB.SetintervalRoundCount_OffLine(-1);
                            PlayerAccountDB.SetCanLookAd_OffLine(1);
                        }
                    }
                }

                // The offer ends once the round counter reaches 3 again, so it lasts until that
                // count after the reset.
                if (ShowLookAd == 1 && IntervalGameCount >= 3)
                {
                    // Only the flag is cleared here; the saved round counter keeps counting toward
                    // the next 5-round threshold.
                    ShowLookAd = 0;
                    if (id == 1)
                    {
                        PlayerAccountDB.SetCanLookAd_Net(0);
                    }
                    else if (id == 2)
                    {
                        PlayerAccountDB.SetCanLookAd_Depth(0);
                    }
                    else
                    {
                        PlayerAccountDB.SetCanLookAd_OffLine(0);
                    }
                }

                // The ad option shows the buyable look and an enabled button even though the coins
                // are short.
                if (ShowLookAd == 1)
                {
                    Debug.Log("可以看广告");
                    m_coinObj.SetActive(false);
                    m_AdObj.SetActive(true);
                    m_MaxObj.SetActive(false);
                    m_BgImag.sprite = m_CanBuySprite;
                    m_clickBtn.enabled = true;
                    m_ValueText.color = m_GreenColor;
                    m_NeedCoinText.color = m_MeiHongColor;
                    m_coinImage.sprite = m_coinColor;
                }
                else
                {
                    // The coin cost stays visible but greyed, with the grey coin sprite, and the
                    // button is disabled.
                    m_coinObj.SetActive(true);
                    m_AdObj.SetActive(false);
                    m_MaxObj.SetActive(false);
                    m_BgImag.sprite = m_NotCanBuySprite;
                    m_clickBtn.enabled = false;
                    m_ValueText.color = m_HuiColor;
                    m_NeedCoinText.color = m_HuiColor;
                    m_coinImage.sprite = m_coinHui;
                }
            }
        }
    }
}
