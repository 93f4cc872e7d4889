/*
 * Controls one rod entry in the shop. SetLevelText binds the entry to a UI_Shop and a rod id,
 * loads the rod's name and price, and refreshes the shop's owned-id list. The buy button spends
 * coins and records ownership, and the use button stores the equipped id; both then call the
 * shop's FillLevel. Three methods set the entry's buttons for the unowned, equipped and
 * owned-but-unused states.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerData : MonoBehaviour
{

    public int RodId;     //RodData id
    public Text m_NameText;
    public Text m_PriceText;
    public GameObject m_UnpurchasedBtn;   //未购买
    public GameObject m_NotHaveMoneyPic;    //禁止购买
    public GameObject m_EquipObj; //已装备状态
    public UI_Shop bo;
    /// <summary>
    /// Holds default values until SetLevelText loads the rod's config; price checks read it.
    /// </summary>
    private GameElementDataTableInfo Info = new GameElementDataTableInfo();

    private void OnEnable()
    {
    }

    /// <summary>
    /// 数据赋值
    /// </summary>
    /// <param name="pbo"></param>
    /// <param name="playerId"></param>
    public void SetLevelText(UI_Shop pbo, int playerId)
    {
        RodId = playerId;
        bo = pbo;
        bo.OwnPlayerIdList = OwnPlayerDB.Instance.GetDict();
        Info = LoadGameConfigDB.Instance.GetElementInfo(RodId);
        m_NameText.text = Info.Name;
        m_PriceText.text = UmengAnalytics.Instence.CoinRate(Info.Price);
    }
    /// <summary>
    /// 按钮点击购买鱼竿
    /// </summary>
    public void ClickBuyBtn()
    {

        // Coins are deducted whenever they cover the price, whether or not the id was already in
        // the list; the id is added and saved only when missing.
        if (PlayerAccountDB.GetAllCoin >= Info.Price)
        {
            VoiceContorller.Instence.PlayGouMai();
            if (bo != null)
            {
                if (!bo.OwnPlayerIdList.Contains(RodId))
                {
                    bo.OwnPlayerIdList.Add(RodId);
                    OwnPlayerDB.Instance.SaveTime(bo.OwnPlayerIdList);
                }
            }
            PlayerAccountDB.SetAllCoin(-Info.Price);
            UI_GameController.Instence.m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            bo.currentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        }
        // The shop redraws even when the coins were too few and nothing was bought.
        bo.FillLevel();
    }

    /// <summary>
    /// 按钮点击装备鱼竿
    /// </summary>
    public void ClickUseBtn()
    {
        PlayerAccountDB.SetCurrentPlayerId(RodId);
        bo.FillLevel();
    }

    /// <summary>
    /// 修改为未购买状态
    /// </summary>
    public void Unpurchased()
    {
        m_UnpurchasedBtn.SetActive(true);
        //判断金币数量是否超出
        if (PlayerAccountDB.GetAllCoin >= Info.Price)//达到购买数量
        {
            m_NotHaveMoneyPic.SetActive(false);
        }
        else
        {
            m_NotHaveMoneyPic.SetActive(true);
        }

        m_EquipObj.SetActive(false);
    }

    /// <summary>
    /// 修改为装备状态
    /// </summary>
    public void Use()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(false);
    }

    /// <summary>
    /// 修改为已经购买未使用状态
    /// </summary>
    public void AlardyBug()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(true);
    }
}
