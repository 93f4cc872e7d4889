/*
 * Runs the shop screen for fishing rods and players. Each enable sets the player carousel from the
 * current player id and picks a vertical offset based on the ad-free flag. It then rebuilds the
 * rod cells from IdStart to IdEnd, marking each one unpurchased, in use or owned from the saved
 * rod list, and updates the existing player entries the same way. The left and right buttons move
 * ClickCount between 0 and ClickRightMax and play the matching Animator transition. The return
 * button re-enables the main UI, recreates the player and hides the shop.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_Shop : MonoBehaviour
{

    #region Private Mamber

    // Constant part
    public RectTransform RowBgTransform;
    public float LeftMax;
    public float RightMax;
    public float TopMax;
    public float BottemMax;
    public float Width;
    float Height;
    public float DownPoint;
    public bool isDown;
    public bool IsDrag;

    

    // Changel part
    public UI_FishRodData FishRodPrefab;

    public PlayerData playerPrefab;
    public Transform FishRodTransformParent;
    public Transform PlayerTransformParent;

    List<UI_FishRodData> cellList = new List<UI_FishRodData>();
    public List<PlayerData> PlayerlList = new List<PlayerData>();
    public List<int> OwnFishRodIdList = new List<int>();
    public List<int> OwnPlayerIdList = new List<int>();

    public ControllerFishRod m_ControllerFishRod;
    public Animator m_PlayerControllerAnimator;
    public GameObject RightBtn;
    public GameObject LeftBtn;
    public Text currentCoinText;
    public int IdStart = 1;
    public int IdEnd = 14;
    public int PstY;

    GameElementDataTableInfo Info = new GameElementDataTableInfo();
    public UI_GameController UI_GameController = new UI_GameController();
    #endregion


    public ControllerPlayerCreat m_ControllerPlayerCreat;
    public RectTransform m_WhiteBgRect;

    /// <summary>
    /// Carousel position, one of 0, 1 or 2. Each value matches an Animator state played in
    /// SetCurrentPlayerBg and in the click handlers.
    /// </summary>
    public int ClickCount = 0;//0，1，2

    

    public List<GameObject> Player_1ShopList = new List<GameObject>();
    public List<GameObject> Player_2ShopList = new List<GameObject>();

    /// <summary>
    /// Upper bound for ClickCount: 1 while LimitActivitySaveDB reports remaining days, otherwise 2.
    /// SetCurrentPlayerBg also sets it to 2 for player ids other than 50 and 51.
    /// </summary>
    private int ClickRightMax = 0;

    public GameObject m_NotCanUseObj;



    public static UI_Shop Instence = null;

    void Awake()
    {

        Instence = this;
    }

    void OnEnable()
    {
        SetCurrentPlayerBg();




        if (PlayerAccountDB.GetHaveAds == 0)
        {
            // Uses a 40-unit offset when GetHaveAds is 0; FillLevel uses PstY as the y position of
            // every rod cell.
            PstY = 40;
        }
        else
        {
            PstY = 0;
        }
        FillLevel();
    }
    void Start()
    {
        Height = Screen.height;

        // ClickShopReturnBtn uses the UI_GameController instance assigned here, so Start must have
        // run before the return button is clicked.
        UI_GameController = UI_GameController.Instence;

        // Start runs after the first OnEnable, so on the first opening this value replaces any 2
        // that SetCurrentPlayerBg already set.
        if (LimitActivitySaveDB.GetHaveDay() > 0)
        {
            ClickRightMax = 1;
        }
        else
        {
            ClickRightMax = 2;
        }
    }

    public void ShowNotCanUSE()
    {
        m_NotCanUseObj.SetActive(true);
        // The warning object is visible for 0.8 seconds before NotShowNotCanUse hides it; a second
        // call during that time schedules another hide.
        Invoke("NotShowNotCanUse", 0.8f);
    }
    void NotShowNotCanUse()
    {
        m_NotCanUseObj.SetActive(false);
    }

    public void SetCurrentPlayerBg()
    {
        Debug.Log( PlayerAccountDB.GetCurrentPlayerId+ "****");
        if (PlayerAccountDB.GetCurrentPlayerId == 50)
        {
            m_PlayerControllerAnimator.Play("0");

            ClickCount = 0;
        }
        else if (PlayerAccountDB.GetCurrentPlayerId == 51)
        {
            m_PlayerControllerAnimator.Play("1100");
            ClickCount = 1;
        }
        else
        {
            m_PlayerControllerAnimator.Play("2200");

            ClickRightMax = 2;
            ClickCount = 2;
        }
    }

    public void GetScreenSize()
    {
        Height = Screen.height;
        Width = Screen.width;
        // Rounds height over width to one decimal place; for example, 1920 by 1080 gives 1.8. The
        // value is only printed.
        float ratio = (float)System.Math.Round(Height / Width, 1);
        print(ratio);
       
    }

    void SetCoinText()
    {
        currentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin).ToString();
    }
    public void FillLevel()
    {
        ChangePlayerFishRod();

        DeleteAll();

        SetCoinText();

        OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();
        // Cells are spaced 230 units apart, starting at x = -250 for id 1; with IdStart 1 and
        // IdEnd 14, id 14 sits at x = 2740.
        for (int i = IdStart; i <= IdEnd; i++)
        {
            UI_FishRodData cell = Instantiate(FishRodPrefab);
            cell.gameObject.SetActive(true);
            cell.transform.SetParent(FishRodTransformParent);
            cell.transform.localScale = Vector3.one;
            cell.transform.localPosition = new Vector3(-250 + (i - 1) * 230, PstY, 0);
            cell.name = string.Format("cell_{0}", i);
            cell.SetLevelText(this, i);
            cellList.Add(cell);//添加到内容

            // Ownership is checked first, so an unowned id is shown as unpurchased even if it
            // equals the current rod id.
            if (!OwnFishRodIdList.Contains(i))//不包含相应ID,显示解锁
            {
                cell.Unpurchased();
            }
            else if(i==PlayerAccountDB.GetCurrentFishRodId)
            {
                cell.Use();
            }
            else//包含对应的ID
            {
                cell.PurchasedNotUse();
            }
        }

        // Player entries are not rebuilt here. Existing PlayerlList items get ids from 50 upward
        // by position, checked against whatever OwnPlayerIdList already holds.
        for (int i = 0; i < PlayerlList.Count; i++)
        {
           PlayerData temPlayer = PlayerlList[i];
            temPlayer.SetLevelText(this, i+50);
            if (OwnPlayerIdList.Contains(i + 50))
            {
                if(PlayerAccountDB.GetCurrentPlayerId==i+50)
                {
                    temPlayer.Use();
                }
                else
                {
                    Debug.Log(i);
                    temPlayer.AlardyBug();
                }
            }
            else
            {
                temPlayer.Unpurchased();
            }
        }
    }
    public void FillPlayer()
    {
        DeletePlayerAll();
        // Uses the same IdStart to IdEnd range as the rods and marks every owned player as in use.
        // Entries are spaced 910 units apart, with id 6 at x = 0.
        OwnPlayerIdList = OwnPlayerDB.Instance.GetDict();
        for (int i = IdStart; i <= IdEnd; i++)
        {
            PlayerData cell = Instantiate(playerPrefab);
            cell.gameObject.SetActive(true);
            cell.transform.SetParent(PlayerTransformParent);
            cell.transform.localScale = Vector3.one;
            cell.transform.localPosition = new Vector3((i - 6) * 910, 250, 0);
            cell.name = string.Format("cell_{0}", i);
            cell.SetLevelText(this, i);
            PlayerlList.Add(cell);
            if (!OwnPlayerIdList.Contains(i))//不包含相应ID
            {
                cell.Unpurchased();
            }
            else
            {
                cell.Use();
            }
        }
    }

    void DeleteAll()
    {
        // Destroyed cells stay in cellList, which keeps growing each refill; the null check skips
        // entries Unity has already destroyed.
        for (int i = 0; i < cellList.Count; i++)
        {
            UI_FishRodData cell = cellList[i];
            if (cell != null)
            {
                Destroy(cell.gameObject);
            }
        }
    }

    void DeletePlayerAll()
    {
        for (int i = 0; i < PlayerlList.Count; i++)
        {
            PlayerData cell = PlayerlList[i];
            if (cell != null)
            {
                Destroy(cell.gameObject);
            }
        }
    }

    //换鱼竿
    public void ChangePlayerFishRod()
    {
        for (int i = 0; i < Player_1ShopList.Count; i++)
        {
            // Shop list index i shows the rod with id i + 1, so index 0 is rod 1; every other
            // entry is hidden.
            if (PlayerAccountDB.GetCurrentFishRodId  == i+1)
            {
                Player_1ShopList[i].SetActive(true);
            }
            else
            {
                Player_1ShopList[i].SetActive(false);
            }
        }
        for (int i = 0; i < Player_2ShopList.Count; i++)
        {
            if (PlayerAccountDB.GetCurrentFishRodId == i +1)
            {
                Player_2ShopList[i].SetActive(true);
            }
            else
            {
                Player_2ShopList[i].SetActive(false);
            }
        }
    }
    //点击按钮
    public void ClickRightBtn()
    {
        // Steps 0 to 1 and then 1 to 2, never past ClickRightMax. With ClickRightMax at 1, the
        // second transition cannot be reached.
        if (ClickCount < ClickRightMax)
        {
            ClickCount++;
            VoiceContorller.Instence.PlayDianjiBtn();
            if (ClickCount == 1)
            {
              
                m_PlayerControllerAnimator.Play("0-1100");
            }
            else
            {
                m_PlayerControllerAnimator.Play("1100-2200");
                ClickCount = 2;
            }
        }
    }
    public void ClickLeftBtn()
    {
        // Mirrors the right button: from 0 nothing happens and no sound plays.
        if (ClickCount > 0)
        {
            ClickCount--;
            VoiceContorller.Instence.PlayDianjiBtn();
            if (ClickCount == 1)
            {
                m_PlayerControllerAnimator.Play("2200-1100");
            }
            else
            {
                m_PlayerControllerAnimator.Play("1100-0");
                ClickCount = 0;
            }
        }
    }


    //重置返回状态
    public void ClickShopReturnBtn()
    {
        UI_GameController.m_TXYuPiao.SetActive(true);
        UI_GameController.m_UIObj.SetActive(true);
        UI_GameController.m_CD.SetActive(true);
        m_ControllerPlayerCreat.CreatPlayer();
        UI_GameController.m_MainBgObj.SetActive(true);
        gameObject.SetActive(false);
    }



}
