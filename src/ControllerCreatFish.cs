using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 创建本局水里的鱼：每米一条，从鱼表里选在这个深度游的鱼，放在滚动背景下；结算时全部删除。
/// </summary>
public class ControllerCreatFish : MonoBehaviour
{
    public static ControllerCreatFish Instence = null;

    List<GameObject> AllFishList = new List<GameObject>();//本局创建的鱼

    void Awake()
    {
        Instence = this;
    }

    /// <summary>
    /// ClickStart calls this before BgMove.LoadAd sets this cast's canDepth, so the fish are made
    /// on the next frame, before the background starts to move (0.6 s later).
    /// </summary>
    public void LoadDB()
    {
        Invoke("CreatFish", 0f);
    }

    /// <summary>
    /// Depth d m is local y -d*100-500 under the background, as BgMove places the box at the cast
    /// depth, so every fish down to canDepth is above the hook at the bottom and meets it on the
    /// way back up. Christmas fish are LimitActivity's.
    /// </summary>
    void CreatFish()
    {
        int depth = BgMove.Instence.canDepth;
        List<GameFishDataTableInfo> table = LoadGameConfigDB.Instance.m_GameFishDataTable.FishDataTable;
        List<GameFishDataTableInfo> canShow = new List<GameFishDataTableInfo>();
        for (int d = 1; d <= depth; d++)
        {
            canShow.Clear();
            for (int i = 0; i < table.Count; i++)
            {
                if (table[i].m_FishEnum != FishEnum.ChristmasFish && table[i].AreaMin <= d && d <= table[i].AreaMax)
                {
                    canShow.Add(table[i]);
                }
            }
            if (canShow.Count == 0)
            {
                continue;
            }
            GameFishDataTableInfo info = canShow[Random.Range(0, canShow.Count)];
            GameObject fish = Instantiate(info.SceneFishprefab);
            fish.SetActive(true);
            fish.GetComponent<FishData>().FishId = info.Id;
            fish.transform.SetParent(BgMove.Instence.m_bg);
            fish.transform.localScale = Vector3.one;
            fish.transform.localPosition = new Vector3(Random.Range(-260, 260), -d * 100 - 500, 0);
            AllFishList.Add(fish);
            Gou.Instence.m_ControllerCreatFishAllFishList.Add(fish.GetComponent<Collider2D>());
        }
    }

    //结算后删除本局的鱼 (钓到的已被 Gou 删除或隐藏)
    public void DeleteAll()
    {
        for (int i = 0; i < AllFishList.Count; i++)
        {
            if (AllFishList[i] != null)
            {
                Destroy(AllFishList[i]);
            }
        }
        AllFishList.Clear();
        Gou.Instence.m_ControllerCreatFishAllFishList.Clear();
    }
}
