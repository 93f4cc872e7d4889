/*
 * Shows one fishing rod in the shop and handles buying and equipping it. SetLevelText must run
 * first: it stores the UI_Shop and rod id, loads the rod's table row and fills the name,
 * description, price and picture. The shop then picks one of three display states, unpurchased,
 * purchased but not in use, or in use, and both click handlers finish by asking the shop to
 * refresh through FillLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FishRodData : MonoBehaviour
{

    public int RodId;//钓鱼竿ID

    public int m_StateOpen;

    public Text m_NameText; //鱼竿名字
    public Text m_PropUpText; //说明

    public Text m_PriceText; //鱼竿价格

    public Image m_RodImage;//鱼竿图片

    public GameObject m_PurchasedNotUseBtn;//已购买未使用

    public GameObject m_UnpurchasedBtn;//未购买

    public GameObject m_NotHaveMoneyPic;//没有钱买

    public GameObject m_BoxHuode;
    private UI_Shop bo;

    public Animator m_FunAnimator;
    public Text m_FunText;

    private GameElementDataTableInfo Info = new GameElementDataTableInfo();
    
    private void Start()
    {
    }

    /// <summary>
    /// pbo--》商店对象
    /// </summary>
    public void SetLevelText(UI_Shop pbo, int rodId)
    {
        RodId = rodId;
        bo = pbo;
        Info = LoadGameConfigDB.Instance.GetElementInfo(RodId);
        m_NameText.text = Info.Name;
        m_PropUpText.text = Info.Driction;
        // Only rods obtained by buying show a price; others are labelled as coming from a treasure
        // box.
        if (Info.getCondition == ElementCondition.Buy)
        {
            m_PriceText.text = UmengAnalytics.Instence.CoinRate(Info.Price);
        }
        else
        {
            m_PriceText.text = "Treasure Box";
        }
        m_RodImage.sprite = Info.m_RodSprite;
    }

    
    public void ClickBuyBtn()
    {
        // When coins fall short the click does nothing; Unpurchased shows the no-money marker for
        // that case.
        if (PlayerAccountDB.GetAllCoin >= Info.Price)
        {
            VoiceContorller.Instence.PlayGouMai();
            if (bo != null)
            {
                if (!bo.OwnFishRodIdList.Contains(RodId))
                {
                    bo.OwnFishRodIdList.Add(RodId);
                    FishRodSaveDB.Instance.SaveTime(bo.OwnFishRodIdList);
                }
            }
            // The rod is added to the saved owned list first, then the negated price is passed to
            // SetAllCoin and the coin text is refreshed.
            PlayerAccountDB.SetAllCoin(-Info.Price);
            UI_GameController.Instence.m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            bo.FillLevel();
        }
    }

    public void ClickUseBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Returns before equipping when the shop's ClickCount is 2.
        if (bo.ClickCount == 2)
        {
            return;
        }
        m_FunAnimator.Play("FunctionText");
        PlayerAccountDB.SetCurrentFishRodId(RodId);
        m_FunText.text = Info.Driction;
        bo.FillLevel();

    }
    public void Unpurchased()
    {
        m_PurchasedNotUseBtn.SetActive(false);
        if (Info.getCondition == ElementCondition.Buy)
        {
            m_UnpurchasedBtn.SetActive(true);
            m_BoxHuode.SetActive(false);
            if (PlayerAccountDB.GetAllCoin >= Info.Price)
            {
                m_NotHaveMoneyPic.SetActive(false);
            }
            else
            {
                m_NotHaveMoneyPic.SetActive(true);
            }
        }
        else
        {
            // Rods that cannot be bought show the box label and leave the no-money marker as it
            // was.
            m_BoxHuode.SetActive(true);
            m_UnpurchasedBtn.SetActive(false);
        }
    }
    public void PurchasedNotUse()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_PurchasedNotUseBtn.SetActive(true);
        m_NotHaveMoneyPic.SetActive(false);
    }

    public void Use()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_PurchasedNotUseBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
    }
}
