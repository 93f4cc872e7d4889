/*
 * Loads the game's data tables from Resources once in Awake, publishes itself through the static
 * Instance, and answers id lookups against those tables. When IsSet is ticked, Awake also copies
 * the inspector-assigned prefab and sprite lists into the loaded fish table. Every Get*Info method
 * scans its list from front to back and returns the first row whose key matches. When nothing
 * matches, it returns a freshly constructed default object rather than null, so a missing id
 * yields a blank record.
 */
using Mr.AR;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 加载游戏配置
/// </summary>
public class LoadGameConfigDB : MonoBehaviour
{

    public static LoadGameConfigDB Instance = null;

    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public GameTextDataTable m_ChangeLanguage;
    public GameElementDataTable m_GameElementDataTable;
    public GameFishDataTable m_GameFishDataTable;
    public GameTaskDataTable m_GameTaskDataTable;
    public GameUIDataTable m_GameUIDataTable;
    public GameElementDirctionDataTable m_GameElementDirctionDataTable;
    public GameDayTaskDataTable m_GameDayTaskDataTable;
    public GameAchieveTaskDataTable m_GameAchieveTaskDataTable;

    public  bool IsSet;
    //选择的订单
    public     Int32 SelectId = 5;
    //选择的鱼ID
    public     Int32 FishId = 1;

    public List<GameObject> FishPrefabList = new List<GameObject>();
    public List<GameObject> SceneFishPrefabList = new List<GameObject>();
    //列表
    public List<Sprite> FishSprite = new List<Sprite>();
    public List<Sprite> NewFishSprite = new List<Sprite>();
    public List<Sprite> HomeFishSprite = new List<Sprite>();
    private void Awake()
    {
        // Assigned before the tables load. Other scripts should read it from Start or later, since
        // the Awake order between objects is not fixed.
        Instance = this;

        // Resources.Load returns null when no asset of that name and type exists, and the matching
        // lookup then throws when it reads the table.
        m_ChangeLanguage = Resources.Load<GameTextDataTable>("GameTextDataTable");
        m_GameElementDataTable = Resources.Load<GameElementDataTable>("GameElementDataTable");
        m_GameFishDataTable = Resources.Load<GameFishDataTable>("GameFishDataTable");
        m_GameTaskDataTable = Resources.Load<GameTaskDataTable>("GameTaskDataTable");
        m_GameUIDataTable = Resources.Load<GameUIDataTable>("GameUIDataTable");
        m_GameElementDirctionDataTable = Resources.Load<GameElementDirctionDataTable>("GameElementDirctionDataTable");
        m_GameDayTaskDataTable= Resources.Load<GameDayTaskDataTable>("GameDayTaskDataTable");
        m_GameAchieveTaskDataTable= Resources.Load<GameAchieveTaskDataTable>("GameAchieveTaskDataTable");
        // LoadPlayer reads m_GameFishDataTable, so this check must stay after the loads above.
        if (IsSet)
        {
            LoadPlayer();
        }
    }

    void LoadPlayer()
    {
        Debug.Log(m_GameFishDataTable.FishDataTable.Count);
        // Row i of the fish table is paired with entry i of each of the four lists, so the table
        // and all four lists need at least 113 entries or the indexing throws. HomeFishSprite is
        // not copied.
        for (Int32 i= 0; i < 113; i++)
        {
            m_GameFishDataTable.FishDataTable[i].Fishprefab = FishPrefabList[i];
            m_GameFishDataTable.FishDataTable[i].SceneFishprefab = SceneFishPrefabList[i];
            m_GameFishDataTable.FishDataTable[i].m_Sprite = FishSprite[i];
            m_GameFishDataTable.FishDataTable[i].m_NewFishSprite = NewFishSprite[i];
        }
    }

    // Use this for initialization
    void Start()
    {
        if (Instance != null)
        {
            Instance = this;
        }
    }


    /// <summary>
    /// Returns the table's own list, not a copy, so a caller that modifies it changes the shared
    /// configuration.
    /// </summary>
    public List<ShopBuyRoleInfo> GetShopRoleAll()
    {
        return m_GameUIDataTable.ShopRoleList;
    }

    /// <summary>
    /// 购买角色
    /// </summary>
    /// <param name="id"></param>
    public ShopBuyRoleInfo GetShopBuyRoleInfo(Int32 id)
    {
        // This fallback is returned when no role has the ID, so callers cannot detect a miss by
        // checking for null.
        ShopBuyRoleInfo m_Result = new ShopBuyRoleInfo();
        List<ShopBuyRoleInfo> list = m_GameUIDataTable.ShopRoleList;
        for (Int32 i = 0; i < list.Count; i++)
        {
            ShopBuyRoleInfo role = list[i];
            // Null entries are skipped. For a list holding IDs 1, null, 3, asking for 3 returns
            // the third element.
            if (role != null && role.ID == id)
            {
                m_Result = role;
                return m_Result;
            }
        }
        return m_Result;
    }

    public ThemeInfo GetThemeInfo(Int32 id)
    {
        ThemeInfo m_Result = new ThemeInfo();
        for (Int32 i = 0; i < m_GameUIDataTable.ThemeList.Count; i++)
        {
            ThemeInfo info = m_GameUIDataTable.ThemeList[i];
            if (info != null && info.ID == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }

    public GameTextDataTableInfo GetLanguageInfo(Int32 id)
    {
        GameTextDataTableInfo m_Result = new GameTextDataTableInfo();

        for (Int32 i = 0; i < m_ChangeLanguage.TextDataTable.Count; i++)
        {
            GameTextDataTableInfo info = m_ChangeLanguage.TextDataTable[i];
            // Text rows are keyed by GameTextGUID, not by an Id field.
            if (info.GameTextGUID == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }

    public GameElementDataTableInfo GetElementInfo(Int32 id)
    {
        GameElementDataTableInfo m_Result = new GameElementDataTableInfo();
        for (Int32 i = 0; i < m_GameElementDataTable.ElementDataTable.Count; i++)
        {
            GameElementDataTableInfo info = m_GameElementDataTable.ElementDataTable[i];
            if (info.Id == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }


    public GameFishDataTableInfo GetFishInfo(Int32 id)
    {
        // With rows whose Id values are 4, 9, 9, a call with 9 returns the second row and never
        // reaches the third.
        GameFishDataTableInfo m_Result = new GameFishDataTableInfo();
        for (Int32 i = 0; i < m_GameFishDataTable.FishDataTable.Count; i++)
        {
            GameFishDataTableInfo info = m_GameFishDataTable.FishDataTable[i];
            if (info.Id == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }

    public GameDayTaskDataTableInfo GetDayTaskInfo(Int32 id)
    {
        GameDayTaskDataTableInfo m_Result = new GameDayTaskDataTableInfo();
        for (Int32 i = 0; i < m_GameDayTaskDataTable.DayTaskDataTable.Count; i++)
        {
            GameDayTaskDataTableInfo info = m_GameDayTaskDataTable.DayTaskDataTable[i];
            if (info.Id == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }

    public GameTaskDataTableInfo GetTaskInfo(Int32 id)
    {
        GameTaskDataTableInfo m_Result = new GameTaskDataTableInfo();
        for (Int32 i = 0; i < m_GameTaskDataTable.TaskDataTable.Count; i++)
        {
            GameTaskDataTableInfo info = m_GameTaskDataTable.TaskDataTable[i];
            if (info.Id == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }

    public GameAchieveTaskDataTableInfo GetAchieveTaskInfo(Int32 id)
    {
        GameAchieveTaskDataTableInfo m_Result = new GameAchieveTaskDataTableInfo();
        for (Int32 i = 0; i < m_GameAchieveTaskDataTable.AchieveTaskDataTable.Count; i++)
        {
            GameAchieveTaskDataTableInfo info = m_GameAchieveTaskDataTable.AchieveTaskDataTable[i];
            if (info.Id == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }

    public GameElementDirctionDataTableInfo GetElementDirctionInfo(Int32 id)
    {
        GameElementDirctionDataTableInfo m_Result = new GameElementDirctionDataTableInfo();
        for (Int32 i = 0; i < m_GameElementDirctionDataTable.ElementDirctionDataTable.Count; i++)
        {
            GameElementDirctionDataTableInfo info = m_GameElementDirctionDataTable.ElementDirctionDataTable[i];
            if (info.Id == id)
            {
                m_Result = info;
                return m_Result;
            }
        }
        return m_Result;
    }


    public void LoadLevel(Int32 level)
    {

    }


}
