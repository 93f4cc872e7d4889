using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Christmas event: puts one not yet collected Christmas fish (ids 501..510) in each cast's water
/// and reports the fish a cast collected.
/// </summary>
public class LimitActivity : MonoBehaviour
{
    public static LimitActivity Instence = null;

    public bool IsNewUnlock;//本局解锁了新鱼
    public int NewUnlockIndex;//新解锁鱼的下标
    public List<int> UnlockActivityFishIndexList = new List<int>();//已解锁鱼的下标 (鱼ID-501)

    public const int FirstFishId = 501;
    public const int FishCount = 10;
    GameObject m_ActivityFish;//本局的圣诞鱼

    private void Awake()
    {
        Instence = this;
        UnlockActivityFishIndexList = LimitActivitySaveDB.GetList();
    }

    /// <summary>
    /// Places the fish under the scrolling background like the box: depth d m is local y
    /// -d*100-500, so the hook meets it between 5 m and the cast depth. Last cast's fish goes.
    /// </summary>
    public void ShowFish(int depth)
    {
        if (m_ActivityFish != null)
        {
            Destroy(m_ActivityFish);
        }
        List<int> own = LimitActivitySaveDB.GetList();
        List<int> canShow = new List<int>();
        for (int i = 0; i < FishCount; i++)
        {
            if (!own.Contains(i))
            {
                canShow.Add(i);
            }
        }
        if (canShow.Count == 0)
        {
            return;
        }
        GameFishDataTableInfo info = LoadGameConfigDB.Instance.GetFishInfo(FirstFishId + canShow[Random.Range(0, canShow.Count)]);
        m_ActivityFish = Instantiate(info.SceneFishprefab);
        m_ActivityFish.SetActive(true);
        m_ActivityFish.GetComponent<FishData>().FishId = info.Id;
        m_ActivityFish.transform.SetParent(BgMove.Instence.m_bg);
        m_ActivityFish.transform.localScale = Vector3.one;
        m_ActivityFish.transform.localPosition = new Vector3(Random.Range(-260, 260), -Random.Range(5, depth) * 100 - 500, 0);
        Gou.Instence.m_ControllerCreatFishAllFishList.Add(m_ActivityFish.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Compares the saved collection with the known one: a newly saved index becomes
    /// NewUnlockIndex with IsNewUnlock set; otherwise IsNewUnlock is cleared.
    /// </summary>
    public void ShowNewFishUnilock()
    {
        IsNewUnlock = false;
        List<int> own = LimitActivitySaveDB.GetList();
        for (int i = 0; i < own.Count; i++)
        {
            if (!UnlockActivityFishIndexList.Contains(own[i]))
            {
                UnlockActivityFishIndexList.Add(own[i]);
                NewUnlockIndex = own[i];
                IsNewUnlock = true;
            }
        }
    }
}
