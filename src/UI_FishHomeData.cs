/*
 * Drives one entry of a fish collection screen. Start reads the fish's table row, plus the row at
 * FishId + 100 as its special variant when FishId is below 45, and shows the fish sprite.
 * SetLevelText binds the owning CreatHomeFish and reads the new and owned fish id lists to set the
 * badges, the silhouette colour and the owner's new-fish count. Clicking claims new-fish rewards,
 * saves the shortened new list and opens the description panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_FishHomeData : MonoBehaviour
{
    public int FishId;//鱼的ID

    public string name = string.Empty;

    [Tooltip("鱼的图片")]
    public Sprite m_Sprite;

    public GameObject m_NewRed;//右上角红点

    public GameObject m_Tanhao;//有特殊鱼

    public GameObject DirctionBg;//说明面板

    public Image m_FishImage;//图鉴图

    public Text m_NameText;//图鉴名

    public Image SelfImage;//自己的图
    public Image m_SpecailImage;//特殊鱼


    private GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    private GameFishDataTableInfo SpecialConfigInfo = new GameFishDataTableInfo();//如果有特殊鱼

    public List<int> NewFishList = new List<int>();//新鱼列表


    public List<int> OwnFishList = new List<int>();//自己拥有的鱼的列表

    private CreatHomeFish m_bo;//脚本

    private void Start()
    {
        StartLoadAB();
    }

    public void SetLevelText(CreatHomeFish bo, int fishId)
    {
        FishId = fishId;
        m_bo = bo;
        LoadAD();
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    private void StartLoadAB()
    {
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);
        if (FishId < 45)
        {
            SpecialConfigInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId + 100);
        }
        else
        {
            SpecialConfigInfo = null;
        }
        m_Sprite = configInfo.m_Sprite;
        SelfImage.sprite = m_Sprite;
        SelfImage.SetNativeSize();
        // Replaces whatever was assigned in the inspector with the second child, so the child
        // order of the prefab matters.
        m_NewRed = transform.GetChild(1).gameObject;
        name = configInfo.ChFishName;
    }

    private void LoadAD()
    {
        NewFishList = NewFishDB.Instance.GetDict();
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        CheckCurrentHaveNew();
    }

    /// <summary>
    /// 判断新鱼还有那条
    /// </summary>
    private void CheckCurrentHaveNew()
    {
        if (NewFishList.Contains(FishId))
        {
            m_NewRed.SetActive(true);
            m_Tanhao.SetActive(false);
            // A fish whose base and special variant are both new adds 2 to the owner's count, once
            // here and once below.
            m_bo.currentNewFishCount += 1;
        }
        else if (NewFishList.Contains(FishId + 100))
        {
            m_NewRed.SetActive(false);
            m_Tanhao.SetActive(true);
        }
        else
        {
            m_NewRed.SetActive(false);
            m_Tanhao.SetActive(false);
        }
        if (NewFishList.Contains(FishId + 100))
        {
            m_bo.currentNewFishCount += 1;
        }
        SetSelfImageColor();
        m_bo.ShowFishCount();
    }

    private void SetSelfImageColor()
    {
        // Shows the fish in full colour only once it is owned and no longer new; otherwise it
        // stays a black silhouette.
        if (!NewFishList.Contains(FishId) && OwnFishList.Contains(FishId))
        {
            SelfImage.color = new Color(255, 255, 255, 255);
        }
        else
        {
            SelfImage.color = new Color(0, 0, 0, 255);
        }
    }

    public void ClickFish()
    {
        NewFishList = NewFishDB.Instance.GetDict();
        VoiceContorller.Instence.PlayDianjiBtn();
        if (NewFishList.Contains(FishId))//如果是新鱼
        {
            NewFishList.Remove(FishId);
            NewFishDB.Instance.SaveTime(NewFishList);
            m_bo.currentNewFishCount--;
            if (FishId < 60)
            {
                // Example: a fish with Valuable 10 and id 12 passes 80 coins; ids of 60 and above
                // pass the plain value.
                m_bo.RepatingAddCoin(configInfo.Valuable * 8, 1);
            }
            else
            {
                m_bo.RepatingAddCoin(configInfo.Valuable, 3);
            }
        }
        if (NewFishList.Contains(FishId + 100))
        {
            m_bo.currentNewFishCount--;
            NewFishList.Remove(FishId + 100);
            NewFishDB.Instance.SaveTime(NewFishList);
            // Invoke looks the method up by its name string, so renaming SpecailAddCoin stops this
            // delayed reward without a compile error.
            Invoke("SpecailAddCoin", 0.3f);
        }

        if (OwnFishList.Contains(FishId + 100))
        {
            m_SpecailImage.sprite = SpecialConfigInfo.m_Sprite;
            m_SpecailImage.gameObject.SetActive(true);
            m_SpecailImage.SetNativeSize();
        }
        else
        {
            m_SpecailImage.gameObject.SetActive(false);
        }
        // Rerun after the removals so the badges and count reflect the claimed state.
        CheckCurrentHaveNew();
        DirctionBg.SetActive(true);
        //鱼描述信息
        m_FishImage.sprite = m_Sprite;
        m_FishImage.SetNativeSize();
        m_NameText.text = name;
        NewFishList = NewFishDB.Instance.GetDict();
        m_bo.ShowFishCount();
    }

    private void SpecailAddCoin()
    {
        m_bo.RepatingAddCoin(SpecialConfigInfo.Valuable * 5, 2);
    }

}
