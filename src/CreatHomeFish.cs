using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fish home: one UI_FishHomeData per normal or rare fish of the fish table, the owned count, and
/// the coin total counting up when an opened new fish pays its reward.
/// </summary>
public class CreatHomeFish : MonoBehaviour
{
    public UI_FishHomeData FishHomePrefab;//鱼图鉴预制体
    public Transform FishContentParent;//内容父物体
    public int LineCount = 5;//每行个数
    public float StartX = -400;
    public float StartY = 0;
    public float CellWidth = 200;
    public float CellHeight = 200;

    public Text m_FishCountText;//拥有鱼的数量
    public Text m_CoinText;//金币文本

    public int currentNewFishCount;//新鱼数量
    public List<int> FishIdList = new List<int>();//图鉴鱼ID
    List<UI_FishHomeData> cellList = new List<UI_FishHomeData>();

    long CurrentAllCoinCount;
    long CurrentAddCoinCount;
    long aveAddCoin;

    /// <summary>
    /// Rebuilt on every opening, so fish caught since the last visit show their red dot.
    /// </summary>
    void OnEnable()
    {
        FillLevel();
    }

    void FillLevel()
    {
        DeleteAll();
        currentNewFishCount = 0;
        m_CoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        FishIdList.Clear();
        List<GameFishDataTableInfo> table = LoadGameConfigDB.Instance.m_GameFishDataTable.FishDataTable;
        for (int i = 0; i < table.Count; i++)
        {
            // Special fish are shown on their normal fish (id + 100), so only normal and rare fish get a cell.
            if (table[i].m_FishEnum == FishEnum.NormalFish || table[i].m_FishEnum == FishEnum.RareFish)
            {
                FishIdList.Add(table[i].Id);
            }
        }
        for (int i = 0; i < FishIdList.Count; i++)
        {
            UI_FishHomeData cell = Instantiate(FishHomePrefab);
            cell.gameObject.SetActive(true);
            cell.transform.SetParent(FishContentParent);
            cell.transform.localScale = Vector3.one;
            cell.transform.localPosition = new Vector3(StartX + (i % LineCount) * CellWidth, StartY - (i / LineCount) * CellHeight, 0);
            cell.gameObject.name = string.Format("fish_{0}", FishIdList[i]);
            cell.SetLevelText(this, FishIdList[i]);
            cellList.Add(cell);
        }
    }

    void DeleteAll()
    {
        for (int i = 0; i < cellList.Count; i++)
        {
            if (cellList[i] != null)
            {
                Destroy(cellList[i].gameObject);
            }
        }
        cellList.Clear();
    }

    /// <summary>
    /// 显示拥有鱼的数量
    /// </summary>
    public void ShowFishCount()
    {
        List<int> own = OwnFisnIdDB.Instance.GetDict();
        int count = 0;
        for (int i = 0; i < FishIdList.Count; i++)
        {
            if (own.Contains(FishIdList[i]))
            {
                count++;
            }
        }
        m_FishCountText.text = count + "/" + FishIdList.Count;
    }

    /// <summary>
    /// Pays the coins at once and counts the text up in five steps; kind 1 normal, 2 special,
    /// 3 rare fish. A reward that comes while counting joins the count.
    /// </summary>
    public void RepatingAddCoin(long coin, int kind)
    {
        if (kind == 2)
        {
            VoiceContorller.Instence.PlaySPecailCoin();
        }
        else
        {
            VoiceContorller.Instence.PlayCoin();
        }
        AchiveTaskSaveDB.SetAchieveAllCoin(coin);
        if (CurrentAddCoinCount <= 0)
        {
            CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
        }
        PlayerAccountDB.SetAllCoin(coin);
        CurrentAddCoinCount += coin;
        aveAddCoin = CurrentAddCoinCount / 5;
        if (aveAddCoin < 1)
        {
            aveAddCoin = 1;
        }
        CancelInvoke("OneAddCoin");
        InvokeRepeating("OneAddCoin", 0, 0.05f);
    }

    void OneAddCoin()
    {
        if (CurrentAddCoinCount > 0)
        {
            long add = aveAddCoin < CurrentAddCoinCount ? aveAddCoin : CurrentAddCoinCount;
            CurrentAllCoinCount += add;
            CurrentAddCoinCount -= add;
            m_CoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
        }
        else
        {
            m_CoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            UI_GameController.Instence.SetDownCoin();
            CancelInvoke("OneAddCoin");
        }
    }
}
