/*
 * Drives the shop's role carousel and its single buy button. A drag records only the direction of
 * its latest movement. At drag end, the centered role index moves by one within
 * 1..ShopMaxRoleCount. A key made of the old and new index is then sent to PlayableDirectorBO to
 * play the matching timeline, and the button is refreshed. The button's look comes from
 * PlayerAccountDB ownership, the current role and the coin count. A click either makes an owned
 * role current or spends coins to buy it, then refreshes the item locks and the coin display.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;
using UnityEngine.Playables;

public class Panel_Shop_RoleWindow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public TimeControlPlayable aa;


    /// <summary>
    /// Caption states for the buy button, picked by RefreshStateBuyBtn from ownership, the current
    /// role and coins.
    /// </summary>
    public enum ShowBtnBuyTextEnum
    {
        Using = 1,
        /// <summary>
        /// 金币不够.
        /// </summary>
        NotEnoughMoney = 2,
        /// <summary>
        /// 可购买
        /// </summary>
        CanBePurchased = 3,
        /// <summary>
        /// 已购买过
        /// </summary>
        AlreadyPurchased = 4,
    }


    /// <summary>
    /// Screen x of the pointer at the previous drag event, rewritten on every OnDrag so that
    /// direction reflects only the newest step.
    /// </summary>
    public float m_BeginMousePosX;

	/// <summary>
	/// True when the last drag step moved left or not at all (moveX &lt;= 0); OnEndDrag reads it to
	/// step the center index up.
	/// </summary>
	public bool  m_IsRightToLeft;

    public List<Panel_Shop_RoleItem> m_RoleItemList = new List<Panel_Shop_RoleItem>();

    public Transform m_ContentTable;

    public Button m_BtnBuy;

    public Button m_BtnDefaultBig;

    public Text m_BtnBuyText;

    public Image m_GoldRMBIcon;

    /// <summary>
    /// Left offset given to the button text while the coin icon is visible, so the price sits
    /// beside the icon.
    /// </summary>
    public float m_GoldRMBIconPosX1 = 94;

    public float m_GoldRMBIconPosX2 = 0;

    void Start()
    {
        if (m_BtnBuy != null)
        {
            m_BtnBuy.onClick.RemoveAllListeners();
            m_BtnBuy.onClick.AddListener(On_BtnClick);
        }
        DefaultRoleListState();
        RefreshStateBuyBtn();
    }

    /// <summary>
    /// Only the Button component is toggled, so the button stays visible; the white or gray tint
    /// shows which state it is in.
    /// </summary>
    private void BuyButtonEnabled_True()
    {
        if (m_BtnBuy != null)
        {
            m_BtnBuy.enabled = true;
            m_BtnBuy.GetComponent<Image>().color = Color.white;
        }
    }

    private void BuyButtonEnabled_False()
    {
        if (m_BtnBuy != null)
        {
            // While disabled the button takes no clicks, so in the NotEnoughMoney state
            // On_BtnClick is not reached through it.
            m_BtnBuy.enabled = false;
            m_BtnBuy.GetComponent<Image>().color = Color.gray;
        }
    }


    /// <summary>
    /// Using and AlreadyPurchased set the button text to their caption; the two coin states show
    /// the price beside the coin icon and switch the enabled look.
    /// </summary>
    private void ShowBtnBuyText(ShowBtnBuyTextEnum state)
    {

        if (state == ShowBtnBuyTextEnum.Using)
        {
            BuyButtonEnabled_True();

            // The caption is read from language table entry 14; SettingLaunguage 0 selects the
            // English text and any other value the Chinese text.
            GameTextDataTableInfo tabInfo = LoadGameConfigDB.Instance.GetLanguageInfo(14);
            if (PlayerAccountDB.SettingLaunguage == 0)
            {
                if (m_BtnBuyText != null)
                    m_BtnBuyText.text = tabInfo.LaunguageEN;
            }
            else
            {
                if (m_BtnBuyText != null)
                    m_BtnBuyText.text = tabInfo.LaunguageCH;
            }
            ShowGoldRMBIcon(false);
        }else if(state == ShowBtnBuyTextEnum.NotEnoughMoney)
        {
            BuyButtonEnabled_False();

            ShowGoldRMBIcon(true);
            ShopBuyRoleInfo info = PlayerAccountDB.GetRoleInfo(m_CurrentCenterID);
            // The price shown is the single AppConfig.BuyRolePrice, the same for every role.
            if (m_BtnBuyText != null)
                m_BtnBuyText.text = AppConfig.BuyRolePrice.ToString();
        }else if(state == ShowBtnBuyTextEnum.CanBePurchased)
        {
            BuyButtonEnabled_True();

            ShowGoldRMBIcon(true);
            ShopBuyRoleInfo info = PlayerAccountDB.GetRoleInfo(m_CurrentCenterID);
            if (m_BtnBuyText != null)
                m_BtnBuyText.text = AppConfig.BuyRolePrice.ToString();
        }else if(state == ShowBtnBuyTextEnum.AlreadyPurchased)
        {
            BuyButtonEnabled_True();

            ShowGoldRMBIcon(false);
            GameTextDataTableInfo tabInfo = LoadGameConfigDB.Instance.GetLanguageInfo(5);
            if (PlayerAccountDB.SettingLaunguage == 0)
            {
                if (m_BtnBuyText != null)
                    m_BtnBuyText.text = tabInfo.LaunguageEN;
            }
            else
            {
                if (m_BtnBuyText != null)
                    m_BtnBuyText.text = tabInfo.LaunguageCH;
            }
        }
    }

    /// <summary>
    /// Press feedback: logs the time and plays a sound if the voice controller exists.
    /// </summary>
    public void OnDown_BtnBuy()
    {
        Debug.LogFormat("{0} on down", Time.time);
        if(VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }
    }

    private void DefaultRoleListState()
    {
        if(m_BtnDefaultBig != null)
        {
            RectTransform rTran = m_BtnDefaultBig.GetComponent<RectTransform>();
            // The default big button is scaled to 1.5 times at startup.
            rTran.localScale = new Vector3(1.5f,1.5f,1.5f);
        }
    }

    /// <summary>
    /// Asks every item to re-read the unlocked list, so a newly bought role drops its lock view.
    /// </summary>
    private void RefreshState()
    {
        for (int i = 0; i < m_RoleItemList.Count; i++)
        {
            Panel_Shop_RoleItem script = m_RoleItemList[i];
            if(script != null)
            {
                script.ShowState();
            }
        }
    }

    /// <summary>
    /// An owned role becomes the current one. Otherwise the price is deducted by adding its
    /// negative, so 500 coins with a price of 300 leave 200, and the role is recorded as bought.
    /// The button is refreshed in every branch.
    /// </summary>
    public void On_BtnClick()
    {
        int currentGold = PlayerAccountDB.CoinCount;
        int needGold = AppConfig.BuyRolePrice;

        ShopBuyRoleInfo info = PlayerAccountDB.GetRoleInfo(m_CurrentCenterID);

        string msg = string.Empty;
        bool isUnlock = PlayerAccountDB.IsEverBought(m_CurrentCenterID);
        if (isUnlock)
        {
            PlayerAccountDB.SaveCurrentUseRoleID(m_CurrentCenterID);
            msg = "use:" + PlayerAccountDB.CurrentUseRoleID;
        }
        else
        {
            // Equal amounts are enough: with a price of 300 and 300 coins, the buy goes through
            // and leaves 0.
            if (currentGold >= needGold)
            {
                // success
                PlayerAccountDB.AddCoin(needGold * -1);
                PlayerAccountDB.BuyShopRole(m_CurrentCenterID);
                RefreshState();
                if(Panel_Shop.Instance != null)
                {
                    Panel_Shop.Instance.RefreshGoldRMB();
                }
                msg = "buy success!";
            }
            else
            {
                // fail
                msg = "Gold coins are not enough!!!";
            }
        }
        RefreshStateBuyBtn();
        Debug.LogFormat("{0} curID={1} msg:{2}", Time.time, m_CurrentCenterID, msg);
    }

    /// <summary>
    /// An owned role shows Using if it is current, otherwise AlreadyPurchased. An unowned role
    /// shows CanBePurchased when coins cover the price, otherwise NotEnoughMoney.
    /// </summary>
    private void RefreshStateBuyBtn()
    { 
        bool isUnlock = PlayerAccountDB.IsEverBought(m_CurrentCenterID);
        if (isUnlock)
        {
            if (PlayerAccountDB.CurrentUseRoleID == m_CurrentCenterID)
            {
                ShowBtnBuyText(ShowBtnBuyTextEnum.Using);
            }
            else
            {
                ShowBtnBuyText(ShowBtnBuyTextEnum.AlreadyPurchased);
            }
        }
        else
        {
            int currentGold = PlayerAccountDB.CoinCount;
            int needGold = AppConfig.BuyRolePrice;
            ShopBuyRoleInfo info = PlayerAccountDB.GetRoleInfo(m_CurrentCenterID);
            if (currentGold >= needGold)
            {
                ShowBtnBuyText(ShowBtnBuyTextEnum.CanBePurchased);
            }
            else
            {
                ShowBtnBuyText(ShowBtnBuyTextEnum.NotEnoughMoney);
            }
        }
    }

    /// <summary>
    /// Acts only when the icon exists. Showing moves the text's left edge to m_GoldRMBIconPosX1 (94
    /// by default) so the price clears the icon; hiding sets it back to 0.
    /// </summary>
    private void ShowGoldRMBIcon(bool  show)
    {
        if(m_GoldRMBIcon != null)
        {
			if (show) {
				m_GoldRMBIcon.gameObject.SetActive (show);
				RectTransform rTran = m_BtnBuyText.GetComponent<RectTransform> ();
				rTran.offsetMin = new Vector2 (m_GoldRMBIconPosX1, 0);
			} else {
				m_GoldRMBIcon.gameObject.SetActive (show);
				RectTransform rTran = m_BtnBuyText.GetComponent<RectTransform> ();
				rTran.offsetMin = new Vector2 (0, 0);
			}
        }
    }

    private void HideBuyBtn()
    {
        
    }

    private void ShowBuyBtn()
    {
        if (m_BtnBuy != null)
        {
            m_BtnBuy.gameObject.SetActive(true);
        }
    }

    #region -  IBeginDragHandler, IDragHandler, IEndDragHandler Member

	public void OnBeginDrag (PointerEventData eventData){
		// Uses Input.mousePosition rather than eventData's position.
		m_BeginMousePosX = Input.mousePosition.x;
	}

	public void OnDrag (PointerEventData eventData){
		// Example: previous x 200 and current x 180 give moveX -20, so the drag counts as
		// right-to-left.
		float moveX = Input.mousePosition.x - m_BeginMousePosX;
		if (moveX > 0) {
			m_IsRightToLeft = false;
		} else {
			m_IsRightToLeft = true;
		}
		m_BeginMousePosX = Input.mousePosition.x;
	}

    public List<Transform> RoleAnimLeftList = new List<Transform>();
    public List<Transform> TargetPosList_Goleft = new List<Transform>();

    /// <summary>
    /// One-based index of the centered role. Both fields start at 4, so the first key pairs 4 with
    /// the new index.
    /// </summary>
    int m_CurrentCenterID = 4;
    int m_CurrentCenterIDLast = 4;

    StringBuilder m_AnimKey = new StringBuilder();
	/// <summary>
	/// Example: with center 4, a right-to-left drag gives 5 and the key "45". At a bound the index
	/// does not move, so the key repeats it, for example "11" at the left end. Indexes of two or
	/// more digits simply concatenate, so 10 then 11 gives "1011".
	/// </summary>
	public void OnEndDrag (PointerEventData eventData){
		if (m_IsRightToLeft) {
			//right
			m_CurrentCenterID++;
			if(m_CurrentCenterID > AppConfig.ShopMaxRoleCount)
			{
				m_CurrentCenterID = AppConfig.ShopMaxRoleCount;
			}
		} else {
			//left
			m_CurrentCenterID--;
			if(m_CurrentCenterID < 1)
			{
				m_CurrentCenterID = 1;
			}
		}
        m_AnimKey = new StringBuilder();
        m_AnimKey.Append(m_CurrentCenterIDLast);
        m_AnimKey.Append(m_CurrentCenterID);
        // The new index is stored as the previous one only after the key is built, so the next
        // drag starts its key from this center.
        m_CurrentCenterIDLast = m_CurrentCenterID;
        if (PlayableDirectorBO.Instance != null)
        {
            PlayableDirectorBO.Instance.PlayShopRoleList(m_IsRightToLeft, m_AnimKey.ToString(),m_CurrentCenterID);
        }

        RefreshStateBuyBtn();
	}
	#endregion
}
