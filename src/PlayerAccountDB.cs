/*
 * Keeps the player's settings, progress, currencies, shop ownership and ad counters behind static
 * members, most of them backed by Unity PlayerPrefs. Most values follow one pattern: a private
 * static field, a getter that reloads that field from a PlayerPrefs key with a default on every
 * read, and a setter or incrementer that updates the field and writes the key. So for those values
 * the field is only a cache and PlayerPrefs holds the real value. A few values (game result,
 * enter-game flag, offline coin, fish prefab list) live only in memory and start over on each
 * launch. Shop ownership is one comma-separated string that the CurrentShopBuyRole getter parses
 * and BuyShopRole rewrites, while theme, UI colour and role data come from
 * LoadGameConfigDB.Instance.
 */
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Static-only holder with no instance state. Unity writes PlayerPrefs to disk on a normal quit or
/// on an explicit PlayerPrefs.Save, and nothing here calls Save, so values set shortly before the
/// process is killed may not persist.
/// </summary>
public class PlayerAccountDB
{

    //游戏整体音效
   private static int m_SettingSound = 0;
   public static int SettingSound 
   {

     get
     {
         // An unset key reads as 1, not the field's initial 0, so a fresh install reports 1 until
         // SetSettingSound runs.
         m_SettingSound = PlayerPrefs.GetInt("SettingSound", 1);
         return m_SettingSound;
     }
   }
     public static void SetSettingSound(int v)
     { 
       // The field is written here, but the getter reloads it from PlayerPrefs anyway, so the key
       // written on the next line is what later reads see.
       m_SettingSound=v;
       PlayerPrefs.SetInt("SettingSound", v);
     }
    //游戏整体背景音乐
   private static int m_SettingMusic = 0;
   public static int SettingMusic
   {
     get
     {
         // Same rule as sound: an unset key reads as 1.
         m_SettingMusic = PlayerPrefs.GetInt("SettingMusic", 1);
         return m_SettingMusic;
     }
    }
    public static void SetSettingMusic(int v)
     {
         m_SettingMusic = v;
       PlayerPrefs.SetInt("SettingMusic", v);
     }
    //游戏整体语言
   private static int m_SettingLaunguage = 0;
   public static int SettingLaunguage
   {
     get
     {
         // An unset key reads as 1. What each number selects is not defined in this class.
         m_SettingLaunguage = PlayerPrefs.GetInt("SettingLaunguage", 1);
         return m_SettingLaunguage;
     }
    }
    public static void SetSettingLaunguage(int v)
     { 
       m_SettingLaunguage=v;
       PlayerPrefs.SetInt("SettingLaunguage", v);
     }


   //是否首次进入
   private static int m_FirstEnter = 0;
   public static int FirstEnter
   {
     get
     {
         // An unset key reads as 0, so a fresh install reports 0 until SetFirstEnter is called.
         m_FirstEnter = PlayerPrefs.GetInt("FirstEnter", 0);
         return m_FirstEnter;
     }
    }
    public static void SetFirstEnter(int v)
     { 
         // The argument is not read and 1 is always stored, so through this API the flag can only
         // go from 0 to 1.
         m_FirstEnter = 1;
       PlayerPrefs.SetInt("FirstEnter", 1);
     }


   //是否首次玩游戏
   private static int m_FirstPlayGame = 0;
   public static int FirstPlayGame
   {
     get
     {
         // An unset key reads as 0.
         m_FirstPlayGame = PlayerPrefs.GetInt("FirstPlayGame", 0);
         return m_FirstPlayGame;
     }
    }
    public static void SetFirstPlayGame(int v)
     { 
         // As with SetFirstEnter, v is ignored and 1 is always stored.
         m_FirstPlayGame = 1;
       PlayerPrefs.SetInt("FirstPlayGame", 1);
     }


   //当前主题
   private static int m_CurrentTheme = AppConfig.DefaultGiftThemeID;
   public static int CurrentTheme
   {
     get
     {
         // An unset key falls back to AppConfig.DefaultGiftThemeID. GetThemeInfo passes this value
         // to the config lookup.
         m_CurrentTheme = PlayerPrefs.GetInt("CurrentTheme", AppConfig.DefaultGiftThemeID);
         return m_CurrentTheme;
     }
    }
    public static void SetCurrentTheme(int v)
     {
         m_CurrentTheme = v;
       PlayerPrefs.SetInt("CurrentTheme", v);
     }
    //当前所赋值的角色ID
    private static int m_CurrentSelectRoleGUID = 1;
    public static int CurrentSelectRoleGUID
    {
        get
        {
            // The saved value lives under the key "GUID", not under a key named after the
            // property.
            m_CurrentSelectRoleGUID = PlayerPrefs.GetInt("GUID", 1);
            // Reads are clamped into 1..23. A stored 30 reads as 23, and a stored 0 or -4 reads as
            // 1.
            if(m_CurrentSelectRoleGUID>23)
            {
               m_CurrentSelectRoleGUID = 23;
            }
           else if(m_CurrentSelectRoleGUID<1)
            {
                m_CurrentSelectRoleGUID = 1;
            }
            return m_CurrentSelectRoleGUID;
        }
    }
    public static void SetCurrentSelectRoleGUID(int gameRoleID)
    {
        // The raw ID is stored without clamping. An out-of-range value stays in PlayerPrefs and is
        // corrected only when read through CurrentSelectRoleGUID.
        m_CurrentSelectRoleGUID = gameRoleID;
        PlayerPrefs.SetInt("GUID", m_CurrentSelectRoleGUID);
    }

    //游戏结果
    private static int m_GameWinOrLose = 0;
    public static int GetGameWinOrLose
    {
        get
        {
            // Memory only, with no PlayerPrefs key. It is 0 at each launch and otherwise holds
            // whatever SetGameWinOrLose last received.
            return m_GameWinOrLose;
        }
    }
    public static void SetGameWinOrLose(int v)
    {
        m_GameWinOrLose = v;
    }



    //获胜次数
    private static int m_WinCount = 0;
    public static int GetWinCount
    {
        get
        {
            m_WinCount = PlayerPrefs.GetInt("WinCount", 0);
            return m_WinCount;
        }
    }
    public static void SetWinCount(int v)
    {
        // Adds v to the saved total rather than replacing it: saved 5, then SetWinCount(2) saves
        // 7. Reloading first keeps the sum based on the stored value, not on a stale field.
        m_WinCount = GetWinCount;
        m_WinCount += v;
        PlayerPrefs.SetInt("WinCount", m_WinCount);
    }

    //获取一次任务的奖励
    private static int m_CurrentTaskAwardCoin = 0; 
    public static int GetCurrentTaskAwardCoin
    {
        get
        {
            m_CurrentTaskAwardCoin = PlayerPrefs.GetInt("CurrentTaskAwardCoin", 0);
            return m_CurrentTaskAwardCoin;
        }
    }
    public static void SetCurrentTaskAwardCoin(int v)
    {
        // Replaces the stored reward outright. Nothing is added to the previous value.
        m_CurrentTaskAwardCoin = v;
        PlayerPrefs.SetInt("CurrentTaskAwardCoin", m_CurrentTaskAwardCoin);
    }


    //提示
    private static int m_Hint = 0;
    public static int GetHint
    {
        get
        {
            m_Hint = PlayerPrefs.GetInt("Hint", 0);
            return m_Hint;
        }
    }
    public static void SetHint(int v)
    {
        m_Hint = v;
        // Stores v as given, with no range check.
        PlayerPrefs.SetInt("Hint", v);
    }

    //所有任务鱼的预设物体
   private static List<GameObject> m_FishPrefabList=new List<GameObject>();
   public static List<GameObject> GetFishPrefabList
   {
       get
       {
           // Returns the live list itself, so a caller that adds or removes items changes this
           // shared list. It is memory only and empty at each launch.
           return m_FishPrefabList;
       }
   }
    public static void AddFishPrefabList(GameObject prefab)
    {
        // No duplicate check: adding the same prefab twice leaves two entries.
        m_FishPrefabList.Add(prefab);
    }
   // 清除所有预设物体
    public static void ClearFishPrefabList()
    {
        // Empties the shared list in place, so any reference obtained earlier from
        // GetFishPrefabList also becomes empty.
        m_FishPrefabList.Clear();
    }




    //最佳时间
   private static int m_BestLongTime = 0;
    public static int BestLongTime
   {
     get
     {
         m_BestLongTime = PlayerPrefs.GetInt("BestLongTime", 0);
         return m_BestLongTime;
     }
    }
    public static void SetBestLongTime(int v)
     { 
       // Overwrites the stored value unconditionally. No comparison with the previous best happens
       // here.
       m_BestLongTime=v;
       PlayerPrefs.SetInt("BestLongTime", v);
     }

   //当前比赛时间
   private static int m_CurrentLongTime = 0;
    public static int CurrentLongTime
   {
     get
     {
         m_CurrentLongTime = PlayerPrefs.GetInt("CurrentLongTime", 0);
         return m_CurrentLongTime;
     }
    }
    public static void SetCurrentLongTime(int v)
     { 
       m_CurrentLongTime=v;
       PlayerPrefs.SetInt("CurrentLongTime", v);
     }





    //当前完成的任务数
   private static int m_CurrentTaskCount = 0;
    public static int CurrentTaskCount
   {
     get
     {
         // An unset key reads as 0. The getter and setter below follow the same replace-on-set
         // pattern.
         m_CurrentTaskCount = PlayerPrefs.GetInt("CurrentTaskCount", 0);
         return m_CurrentTaskCount;
     }
    }
    public static void SetCurrentTaskCount(int v)
     { 
       m_CurrentTaskCount=v;
       PlayerPrefs.SetInt("CurrentTaskCount", v);
     }


   //当前完成多少任务数用于下一个任务的比较标准
   private static int m_CurrentTaskFinishCount = 0;
    public static int CurrentTaskFinishCount
   {
     get
     {
         m_CurrentTaskFinishCount = PlayerPrefs.GetInt("CurrentTaskFinishCount", 0);
         return m_CurrentTaskFinishCount;
     }
    }
    public static void SetCurrentTaskFinishCount(int v)
     { 
       m_CurrentTaskFinishCount=v;
       PlayerPrefs.SetInt("CurrentTaskFinishCount", v);
     }



   //当前任务是否完成了
   private static int m_CurrentTaskFinish = 0;
    public static int CurrentTaskFinish
   {
     get
     {
         m_CurrentTaskFinish = PlayerPrefs.GetInt("CurrentTaskFinish", 0);
         return m_CurrentTaskFinish;
     }
    }
    public static void SetCurrentTaskFinish(int v)
     { 
       m_CurrentTaskFinish=v;
       PlayerPrefs.SetInt("CurrentTaskFinish", v);
     }



    //任务状态  1  正常  2 任务没有闪  3  没获取奖励的闪
   private static int m_TaskCannEW = 0;
    public static int TaskCannEW
   {
     get
     {
         // An unset key reads as 1, the first state in the comment above.
         m_TaskCannEW = PlayerPrefs.GetInt("TaskCannEW",1);
         return m_TaskCannEW;
     }
    }
    public static void SetTaskCannEW(int v)
     { 
       m_TaskCannEW=v;
       PlayerPrefs.SetInt("TaskCannEW", v);
     }




    //任务ID  1 2 3  4 
   private static int m_TaskId = 0;
    public static int TaskId
   {
     get
     {
         // An unset key reads as 1.
         m_TaskId = PlayerPrefs.GetInt("TaskId",1);
         return m_TaskId;
     }
    }
    public static void SetTaskId(int v)
     { 
       m_TaskId+=v;
       PlayerPrefs.SetInt("TaskId", v);
     }


    //关卡
   private static int m_CurrentLevel = 2;
    public static int CurrentLevel
   {
     get
     {
         // An unset key reads as 1. The getter always overwrites the field, so the field's initial
         // 2 is never returned.
         m_CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
         return m_CurrentLevel;
     }
    }
    public static void SetCurrentLevel(int v)
     { 
       m_CurrentLevel=v;
       PlayerPrefs.SetInt("CurrentLevel", v);
     }




   //记录是否领取游戏成功之后额外的奖励
    private static int m_AGetAward = 0;
    public static int AGetAward
   {
     get
     {
         // An unset key reads as 0.
         m_AGetAward = PlayerPrefs.GetInt("AGetAward", 0);
         return m_AGetAward;
     }
    }
    public static void SetAGetAward(int v)
     { 
       m_AGetAward=v;
       PlayerPrefs.SetInt("AGetAward", v);
     }



    //玩家死亡次数
    private static int m_PlayerDieCount = 0;
    public static int PlayerDieCount
    {
        get
        {
            m_PlayerDieCount = PlayerPrefs.GetInt("PlayerDieCount", 0);
            return m_PlayerDieCount;
        }
    }
    public static void AddPlayerDieCount(int v)
    {
        // A negative argument resets the count to 0. Any other value is added to the saved count,
        // and that total is saved.
        if (v< 0)
        {
            m_PlayerDieCount = 0;
        }
        else {

            // Goes through the PlayerDieCount getter so the sum starts from the saved value: saved
            // 3, then AddPlayerDieCount(2) saves 5.
            m_PlayerDieCount = PlayerDieCount + v;
        }

        PlayerPrefs.SetInt("PlayerDieCount", m_PlayerDieCount);
    }



    //是否可以显示弹窗
    private static int m_CanShowAlert = 0;
    public static int CanShowAlert
    {
        get
        {
            // An unset key reads as 0.
            m_CanShowAlert = PlayerPrefs.GetInt("CanShowAlert", 0);
            return m_CanShowAlert;
        }
    }
    public static void SetCanShowAlert(int v)
    {
        m_CanShowAlert = v;
        PlayerPrefs.SetInt("CanShowAlert", v);
    }



    //金币数
    private static int m_CoinCount = 2;
    public static int CoinCount
    {
        get
        {
            // An unset key reads as 0. The field's initial 2 is always replaced here before being
            // returned.
            m_CoinCount = PlayerPrefs.GetInt("CoinCount", 0);
            return m_CoinCount;
        }
    }
    public static void AddCoin(int v)
    {
        // There is no lower clamp and no overflow check. A negative v lowers the balance and can
        // take it below 0, unlike DownCoin.
        m_CoinCount = CoinCount + v;
        // Logs the new balance on every call, before it is saved.
        Debug.Log(m_CoinCount+"****");
        PlayerPrefs.SetInt("CoinCount", m_CoinCount);
    }
    public static void DownCoin(int v)
    {
        // The result is clamped at 0: with 3 coins, DownCoin(5) computes -2 and saves 0. The
        // caller is not told that the balance was short.
        m_CoinCount = CoinCount - v;
        if (m_CoinCount <0 )
        {
            m_CoinCount = 0;
        }
        PlayerPrefs.SetInt("CoinCount", m_CoinCount);
    }


    //特殊币
    private static int m_SpecailCoin = 0;
    public static int SpecailCoin
    {
        get
        {
            m_SpecailCoin = PlayerPrefs.GetInt("SpecailCoin", 0);
            return m_SpecailCoin;
        }
    }
    public static void AddSpecail(int v)
    {
        // Same as AddCoin, for the separate "SpecailCoin" key: no clamp on this path.
        m_SpecailCoin = SpecailCoin + v;
        PlayerPrefs.SetInt("SpecailCoin", m_SpecailCoin);
    }
    public static void DownSpecail(int v)
    {
        // Clamped at 0 like DownCoin: 10 special coins minus 15 saves 0.
        m_SpecailCoin = SpecailCoin - v;
        if (m_SpecailCoin < 0)
        {
            m_SpecailCoin = 0;
        }
        PlayerPrefs.SetInt("SpecailCoin", m_SpecailCoin);
    }



    #region 皮肤创建
    /// <summary>
    /// 获取当前使用的皮肤的配置数据
    /// </summary>
    public static ThemeInfo GetThemeInfo()
    {
        // Reads CurrentTheme from PlayerPrefs on every call. LoadGameConfigDB.Instance must
        // already exist when this runs.
        return LoadGameConfigDB.Instance.GetThemeInfo(CurrentTheme);
    }

    /// <summary>
    /// 获取指定ID的皮肤数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static ThemeInfo GetThemeInfoByID(int id)
    {
        // Passes the ID straight to the config lookup. What comes back for an unknown ID depends
        // on LoadGameConfigDB.
        return LoadGameConfigDB.Instance.GetThemeInfo(id);
    }

    /// <summary>
    /// 获取当前游戏的UI颜色配置
    /// </summary>
    public static GameUIDataTable GetUIConfig()
    {
        // Returns the config's table object itself, not a copy taken here.
        return LoadGameConfigDB.Instance.m_GameUIDataTable;
    }

    /// <summary>
    /// 获取指定的颜色配置
    /// </summary>
    public static Color GetButtonOnDownColor()
    {
        // Reads one colour field from the same table that GetUIConfig returns.
        return LoadGameConfigDB.Instance.m_GameUIDataTable.ButtonOnDown;
    }

    /// <summary>
    /// 获取指定的颜色配置
    /// </summary>
    public static Color GetShopLockMaskColor()
    {
        return LoadGameConfigDB.Instance.m_GameUIDataTable.ShopLockMaskColor;
    }

    #endregion

    #region 商城

    /// <summary>
    /// 获取金币购买价格最低的角色的价格
    /// </summary>
    /// <returns></returns>
    public static int GetRoleLowestPrice()
    {
        int lowestPrice = 10000;
        // Building this list runs GetShopRoleUnlockList. That call can write the owned-role string
        // and CurrentUseRoleID when only the default gift role is owned.
        List<ShopBuyRoleInfo> list = PlayerAccountDB.GetRoleList_DidNotBuy();
        if (list.Count > 0)
        {
        }
        return lowestPrice;
    }

    /// <summary>
    /// 获取当前玩家还未购买的商品列表
    /// 如果玩家全都购买了，将返回 0 个数
    /// </summary>
    /// <returns></returns>
    private static List<ShopBuyRoleInfo> GetRoleList_DidNotBuy()
    {
        // A new list is built on each call. It is empty when every configured role is owned or
        // when the config has no roles.
        List<ShopBuyRoleInfo> list = new List<ShopBuyRoleInfo>();
        List<int> unlockList = GetShopRoleUnlockList();
        List<ShopBuyRoleInfo> allList = LoadGameConfigDB.Instance.GetShopRoleAll();
        for (int i = 0; i < allList.Count; i++)
        {
            ShopBuyRoleInfo info = allList[i];
            // List.Contains is a linear scan, so this loop costs about (configured roles × owned
            // roles) comparisons.
            if (unlockList.Contains(info.ID))
            {
                continue;
            }
            list.Add(info);
        }
        return list;
    }

    /// <summary>
    /// 额外获得免费角色
    /// </summary>
    public static List<int> GetShopRoleUnlockList()
    {
        // This is a freshly parsed list, so adding to it changes no stored data until BuyShopRole
        // saves.
        List<int> list = CurrentShopBuyRole;
        //如果没有免费拥有的角色，则添加到起作战
        if (!list.Contains(AppConfig.DefaultGiftRoleID)) 
        {
            list.Add(AppConfig.DefaultGiftRoleID);
        }
        int roleID = AppConfig.DefaultGiftRoleID;
        // CurrentShopBuyRole always includes the default gift role, so a count of 1 means the
        // player owns only that role. In that case it is saved as bought and as the role in use,
        // replacing any other stored CurrentUseRoleID.
        if (list.Count == 1)
        {
            PlayerAccountDB.BuyShopRole(roleID);
            PlayerAccountDB.SaveCurrentUseRoleID(roleID);
        }
        return list;
    }

    /// <summary>
    /// 获取当前拥有的商城角色
    /// </summary>
    public static List<int> CurrentShopBuyRole
    {
        get
        {
            List<int> list = new List<int>();
            //进行分割，转趁为 list
            string datas = PlayerPrefs.GetString("CurrentShopBuyRole", AppConfig.DefaultGiftRoleID + ",");
            // A stored string with no comma is not parsed at all: a lone "5" yields only the
            // default role. BuyShopRole always writes a trailing comma, so a single saved ID still
            // passes this check.
            if (datas.Contains(","))
            {
                // Example: "3,7,3," splits into "3", "7", "3" and "". The empty piece is skipped
                // and the repeated 3 is dropped, giving [3, 7].
                string[] ss = datas.Split(',');
                if (ss.Length > 0)
                {
                    for (int i = 0; i < ss.Length; i++)
                    {
                        string s = ss[i];
                        if (!string.IsNullOrEmpty(s))
                        {
                            int id = 0;
                            // A piece that is not a number leaves id at 0, so 0 is added as an
                            // owned ID.
                            int.TryParse(s, out id);
                            if (!list.Contains(id))
                            {
                                list.Add(id);
                            }
                        }
                    }
                }
            }
            // Guarantees that the returned list includes the default gift role even when the
            // stored string omits it.
            if (!list.Contains(AppConfig.DefaultGiftRoleID))
            {
                list.Add(AppConfig.DefaultGiftRoleID);
            }
            return list;
        }
    }

    /// <summary>
    /// 购买角色并保存
    /// </summary>
    /// <param name="roleID"></param>
    public static void BuyShopRole(int roleID)
    {
        // The parsed list already contains the default gift role. A new ID is appended only once,
        // and repeat purchases leave the list unchanged.
        List<int> list = CurrentShopBuyRole;
        if (!list.Contains(roleID))
        {
            list.Add(roleID);
        }
        //保存
        System.Text.StringBuilder sbd = new System.Text.StringBuilder();
        // The whole string is rewritten each time, with a comma after every ID: [1, 4] becomes
        // "1,4,". Order follows the parsed list, with a newly bought ID last.
        for (int i = 0; i < list.Count; i++)
        {
            sbd.Append(list[i]);
            sbd.Append(",");
        }
        PlayerPrefs.SetString("CurrentShopBuyRole", sbd.ToString());
    }

    /// <summary>
    /// 判断角色是否购买
    /// </summary>
    /// <param name="roleID"></param>
    /// <returns></returns>
    public static bool IsEverBought(int roleID)
    {
        bool isEverBought = false;
        // Parses PlayerPrefs on every call. The default gift role always counts as bought, even
        // with nothing stored.
        if (CurrentShopBuyRole.Contains(roleID))
        {
            isEverBought = true;
        }
        return isEverBought;
    }

    /// <summary>
    /// 玩家目前使用的角色
    /// </summary>
    public static int CurrentUseRoleID
    {
        get
        {
            // An unset key falls back to the default gift role, which CurrentShopBuyRole always
            // reports as owned.
            int currentRoleID = PlayerPrefs.GetInt("CurrentUseRoleID", AppConfig.DefaultGiftRoleID);
            return currentRoleID;
        }
    }

    /// <summary>
    /// 保存当前使用的角色
    /// </summary>
    /// <param name="id"></param>
    public static void SaveCurrentUseRoleID(int id)
    {
        // Ownership is not checked, so an ID that was never bought is stored as given.
        PlayerPrefs.SetInt("CurrentUseRoleID", id);
    }

    /// <summary>
    /// 获取当前使用的角色数据
    /// </summary>
    /// <returns></returns>
    public static ShopBuyRoleInfo GetCurrentUseRoleInfo()
    {
        // When LoadGameConfigDB.Instance is null, a newly constructed ShopBuyRoleInfo with default
        // field values is returned instead of null. Otherwise the result is whatever the config
        // returns for CurrentUseRoleID.
        ShopBuyRoleInfo info = new ShopBuyRoleInfo();
        if (LoadGameConfigDB.Instance != null)
        {
            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(CurrentUseRoleID);
        }
        return info;
    }

    /// <summary>
    /// 获取指定的角色的具体数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static ShopBuyRoleInfo GetRoleInfo(int id)
    {
        // Same fallback as GetCurrentUseRoleInfo, but for any given ID.
        ShopBuyRoleInfo info = new ShopBuyRoleInfo();
        if (LoadGameConfigDB.Instance != null)
        {
            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(id);
        }
        return info;
    }







    //深海等级
    private static int m_DepthLevel = 0;
    public static int GetDepthLevel
    {
        get
        {
            // An unset key reads as 1.
            m_DepthLevel = PlayerPrefs.GetInt("DepthLevel", 1);
            return m_DepthLevel;
        }
    }
    public static void SetDepthLevel()
    {
        m_DepthLevel = GetDepthLevel;
        // Advances the saved level by exactly one per call, with no upper bound.
        m_DepthLevel++;
        // The new level is reported to analytics before it is written to PlayerPrefs.
        UmengAnalytics.Instence.SetLevel(m_DepthLevel);

        // Depth starts at 30 for level 1 and grows 10 per level: level 8 gives 30 + 7 × 10 = 100.
        int depth = 30 + (m_DepthLevel - 1) * 10;

        // The event fires only on multiples of 100. Levels 8, 18 and 28 give 100, 200 and 300 and
        // send "DepthProp_100" and so on, while level 9 gives 110 and sends nothing.
        if ((depth ) % 100 == 0)
        {
            Debug.Log(depth);
            if (UmengAnalytics.Instence != null)
                UmengAnalytics.Instence.AnalyticsEvent("DepthProp_" + depth);
        }
        PlayerPrefs.SetInt("DepthLevel", m_DepthLevel);
    }


    //渔网等级
    private static int m_NetLevel = 0;
    public static int GetNetLevel
    {
        get
        {
            m_NetLevel = PlayerPrefs.GetInt("NetLevel", 1);
            return m_NetLevel;
        }
    }
    public static void SetNetLevel()
    {
        m_NetLevel = GetNetLevel;
        // Same pattern as the depth level: an unset key reads as 1, and each call adds exactly
        // one.
        m_NetLevel++;
        PlayerPrefs.SetInt("NetLevel", m_NetLevel);
    }



    //遗失等级
    private static int m_LostLevel = 0;
    public static int GetLostLevel
    {
        get
        {
            m_LostLevel = PlayerPrefs.GetInt("LostLevel", 1);
            return m_LostLevel;
        }
    }
    public static void SetLostLevel()
    {
        m_LostLevel = GetLostLevel;
        // An unset key reads as 1, and each call adds exactly one.
        m_LostLevel++;
        PlayerPrefs.SetInt("LostLevel", m_LostLevel);
    }


    //累计金币
    private static long m_AllCoin = 0;
    public static long GetAllCoin
    {
        get
        {
            // Stored as a string so the total can go beyond the int range. long.Parse throws
            // FormatException if the stored text is not a number.
            m_AllCoin = long.Parse(PlayerPrefs.GetString("AllCoin", "0"));
            return m_AllCoin;
        }
    }
    public static void SetAllCoin(long num)
    {
        m_AllCoin = GetAllCoin;
        // num is added to the saved total, and a negative num subtracts. The result is clamped at
        // 0: a total of 50 with SetAllCoin(-80) saves 0.
        m_AllCoin += num;
        if (m_AllCoin < 0)
        {
            m_AllCoin = 0;
        }
        PlayerPrefs.SetString("AllCoin", m_AllCoin.ToString());
    }
    //当前金币
    private static int m_CurrentCoin = 0;
    public static int GetCurrentCoin
    {
        get
        {
            m_CurrentCoin = PlayerPrefs.GetInt("CurrentCoin", 0);
            return m_CurrentCoin;
        }
    }
    public static void SetCurrentCoin(int num)
    {
        // Uses the "CurrentCoin" key, which is separate from the "CoinCount" key used by AddCoin
        // and DownCoin. Changing one does not change the other.
        m_CurrentCoin = num;
        PlayerPrefs.SetInt("CurrentCoin", m_CurrentCoin);

    }

    //当前完成的任务ID
    private static int m_FinishTaskId = 0;
    public static int GetFinishTaskId
    {
        get
        {
            m_FinishTaskId = PlayerPrefs.GetInt("FinishTaskId", 0);
            return m_FinishTaskId;
        }
    }
    public static void SetFinishTaskId()
    {
        m_FinishTaskId = GetFinishTaskId;
        // Starts from 0 for an unset key, so the first call stores 1.
        m_FinishTaskId++;
        PlayerPrefs.SetInt("FinishTaskId", m_FinishTaskId);
    }



    //是否领取任务
    private static int m_TaskGot = 0;
    public static int GetTaskGot
    {
        get
        {
            // An unset key reads as 1.
            m_TaskGot = PlayerPrefs.GetInt("TaskGot", 1);
            return m_TaskGot;
        }
    }
    public static void SetTaskGot(int num)
    {
        m_TaskGot = num;
        PlayerPrefs.SetInt("TaskGot", m_TaskGot);
    }





    //第二界面完成的任务数
    private static int m_SecondFinishTaskCount = 0;
    public static int GetSecondFinishTaskCount
    {
        get
        {
            m_SecondFinishTaskCount = PlayerPrefs.GetInt("SecondFinishTaskCount", 0);
            return m_SecondFinishTaskCount;
        }
    }
    public static void SetSecondFinishTaskCount(int num)
    {
        m_SecondFinishTaskCount = num;
        PlayerPrefs.SetInt("SecondFinishTaskCount", m_SecondFinishTaskCount);
    }



    //第一界面完成的任务数
    private static int m_FristFinishTaskCount = 0;
    public static int GetFristFinishTaskCount
    {
        get
        {
            m_FristFinishTaskCount = PlayerPrefs.GetInt("FristFinishTaskCount", 0);
            return m_FristFinishTaskCount;
        }
    }
    public static void SetFristFinishTaskCount(int num)
    {
        m_FristFinishTaskCount = num;
        PlayerPrefs.SetInt("FristFinishTaskCount", m_FristFinishTaskCount);
    }




    //是否有新的鱼
    private static int m_HaveNewFish = 0;
    public static int GetHaveNewFish
    {
        get
        {
            // An unset key reads as 0. The setter stores any value as given.
            m_HaveNewFish = PlayerPrefs.GetInt("HaveNewFish", 0);
            return m_HaveNewFish;
        }
    }
    public static void SetHaveNewFish(int num)
    {
        m_HaveNewFish = num;
        PlayerPrefs.SetInt("HaveNewFish", m_HaveNewFish);
    }


    //是否有宝箱
    private static int m_HaveBox = 0;
    public static int GetHaveBox
    {
        get
        {
            m_HaveBox = PlayerPrefs.GetInt("HaveBox", 0);
            return m_HaveBox;
        }
    }
    public static void SetHaveBox(int num)
    {
        m_HaveBox = num;
        PlayerPrefs.SetInt("HaveBox", m_HaveBox);
    }



    //当前鱼竿ID
    private static int m_CurrentFishRodId = 1;
    public static int GetCurrentFishRodId
    {
        get
        {
            // An unset key reads as 1, the same as the field's initial value.
            m_CurrentFishRodId = PlayerPrefs.GetInt("CurrentFishRodId", 1);
            return m_CurrentFishRodId;
        }
    }
    public static void SetCurrentFishRodId(int num)
    {
        m_CurrentFishRodId = num;
        PlayerPrefs.SetInt("CurrentFishRodId", m_CurrentFishRodId);
    }



    //当前渔夫ID
    private static int m_CurrentPlayerId = 50;
    public static int GetCurrentPlayerId
    {
        get
        {
            // An unset key reads as 50, the same as the field's initial value.
            m_CurrentPlayerId = PlayerPrefs.GetInt("CurrentPlayerId", 50);
            return m_CurrentPlayerId;
        }
    }
    public static void SetCurrentPlayerId(int num)
    {
        m_CurrentPlayerId = num;
        PlayerPrefs.SetInt("CurrentPlayerId", m_CurrentPlayerId);
    }

    //进入游戏
    private static int m_EnterGame = 1;
    public static int GetEnterGame
    {
        get
        {
            // Memory only: 1 at each launch until SetEnterGame changes it.
            return m_EnterGame;
        }
    }
    public static void SetEnterGame(int num)
    {
        m_EnterGame = num;
    }



    //离线金币
    private static int m_YetAddOffLineCoin = 0;
    public static int GetYetAddOffLineCoin
    {
        get
        {
            // Memory only: 0 at each launch until SetYetAddOffLineCoin changes it.
            return m_YetAddOffLineCoin;
        }
    }
    public static void SetYetAddOffLineCoin(int num)
    {
        m_YetAddOffLineCoin = num;

    }

    private static int  m_FirstGetNewFish= 0;
    public static int  GetFirstGetNewFish
    {
        get
        {
            m_FirstGetNewFish = PlayerPrefs.GetInt("FirstGetNewFish", 0);
            return m_FirstGetNewFish;
        }
    }
    public static void AddFirstGetNewFish()
    {
        m_FirstGetNewFish = GetFirstGetNewFish;
        // Counts calls: the first call stores 1, the second 2.
        m_FirstGetNewFish++;
        PlayerPrefs.SetInt("FirstGetNewFish", m_FirstGetNewFish);
    }


    //是否广告
    private static int m_HaveAds = 0;
    public static int GetHaveAds
    {
        get
        {
            m_HaveAds = PlayerPrefs.GetInt("HaveAds", 0);
            return m_HaveAds;
        }
    }
    public static void SetHaveAds()
    {
        // Always stores 1. No method in this class sets it back to 0.
        m_HaveAds = 1;
        PlayerPrefs.SetInt("HaveAds", m_HaveAds);
    }







    //总游戏阐述
    private static int m_PlayAllGameCount = 0;
    public static int GetPlayGameCount
    {
        get
        {
            m_PlayAllGameCount = PlayerPrefs.GetInt("PlayAllGameCount", 0);
            return m_PlayAllGameCount;
        }
    }
    public static void SetPlayAllGameCount()
    {
        m_PlayAllGameCount = GetPlayGameCount;
        m_PlayAllGameCount++;
        // Each call raises both the all-time count and the daily count by one. The daily value is
        // saved first, inside SetOnDayPlayAllGameCount.
        SetOnDayPlayAllGameCount(1);
        PlayerPrefs.SetInt("PlayAllGameCount", m_PlayAllGameCount);
    }







    //在深海时候，从上次触发弹出视频弹窗直到本次的轮次
    private static int m_intervalRoundCount_Depth = 0;
    public static int GetintervalRoundCount_Depth
    {
        get
        {
            m_intervalRoundCount_Depth = PlayerPrefs.GetInt("intervalRoundCount_Depth", 0);
            return m_intervalRoundCount_Depth;
        }
    }
    public static void SetintervalRoundCount_Depth(int v)
    {
        m_intervalRoundCount_Depth = GetintervalRoundCount_Depth;
        // v only chooses the branch. Any negative value resets to 0, and any other value,
        // including 0 or 5, adds exactly 1: saved 4, then SetintervalRoundCount_Depth(5) saves 5.
        if (v < 0)
        {
            m_intervalRoundCount_Depth = 0;
        }
        else {

            m_intervalRoundCount_Depth++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_Depth", m_intervalRoundCount_Depth);
    }


    //在渔网，从上次触发弹出视频弹窗直到本次的轮次
    private static int m_intervalRoundCount_Net = 0;
    public static int GetintervalRoundCount_Net
    {
        get
        {
            m_intervalRoundCount_Net = PlayerPrefs.GetInt("intervalRoundCount_Net", 0);
            return m_intervalRoundCount_Net;
        }
    }
    public static void SetintervalRoundCount_Net(int v)
    {
        m_intervalRoundCount_Net = GetintervalRoundCount_Net;
        // Same rule as the depth counter: negative resets, anything else adds one.
        if (v < 0)
        {
            m_intervalRoundCount_Net = 0;
        }
        else {

            m_intervalRoundCount_Net++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_Net", m_intervalRoundCount_Net);
    }


    //在OffLine，从上次触发弹出视频弹窗直到本次的轮次
    private static int m_intervalRoundCount_OffLine = 0;
    public static int GetintervalRoundCount_OffLine
    {
        get
        {
            m_intervalRoundCount_OffLine = PlayerPrefs.GetInt("intervalRoundCount_OffLine", 0);
            return m_intervalRoundCount_OffLine;
        }
    }
    public static void SetintervalRoundCount_OffLine(int v)
    {
        m_intervalRoundCount_OffLine = GetintervalRoundCount_OffLine;
        // Same rule: negative resets, anything else adds one.
        if (v < 0)
        {
            m_intervalRoundCount_OffLine = 0;
        }
        else {

            m_intervalRoundCount_OffLine++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_OffLine", m_intervalRoundCount_OffLine);
    }




    // 1 可以看Ad
    private static int m_CanLookAd_Depth = 0;
    public static int GetCanLookAd_Depth
    {
        get
        {
            // An unset key reads as 0.
            m_CanLookAd_Depth = PlayerPrefs.GetInt("CanLookAd_Depth", 0);
            return m_CanLookAd_Depth;
        }
    } 
    public static void SetCanLookAd_Depth(int v)
    {
        m_CanLookAd_Depth = v;
        PlayerPrefs.SetInt("CanLookAd_Depth", m_CanLookAd_Depth);
    }
    // 1 可以看Ad
    private static int m_CanLookAd_Net = 0;
    public static int GetCanLookAd_Net
    {
        get
        {
            // An unset key reads as 0.
            m_CanLookAd_Net = PlayerPrefs.GetInt("CanLookAd_Net", 0);
            return m_CanLookAd_Net;
        }
    }
    public static void SetCanLookAd_Net(int v)
    {
        m_CanLookAd_Net = v;
        PlayerPrefs.SetInt("CanLookAd_Net", m_CanLookAd_Net);
    }
    // 1 可以看Ad
    private static int m_CanLookAd_OffLine = 0;
    public static int GetCanLookAd_OffLine
    {
        get
        {
            // An unset key reads as 0.
            m_CanLookAd_OffLine = PlayerPrefs.GetInt("CanLookAd_OffLine", 0);
            return m_CanLookAd_OffLine;
        }
    }
    public static void SetCanLookAd_OffLine(int v)
    {
        m_CanLookAd_OffLine = v;
        PlayerPrefs.SetInt("CanLookAd_OffLine", m_CanLookAd_OffLine);
    }







    //当天总游戏阐述
    private static int m_OnDayPlayAllGameCount = 0;
    public static int GetOnDayPlayAllGameCount
    {
        get
        {
            m_OnDayPlayAllGameCount = PlayerPrefs.GetInt("OnDayPlayAllGameCount", 0);
            return m_OnDayPlayAllGameCount;
        }
    }
    public static void SetOnDayPlayAllGameCount(int v)
    {
        // Negative resets to 0, and any other v adds exactly 1. No date is checked here, so the
        // daily count returns to 0 only when a caller passes a negative value.
        if (v<0)
        {
            m_OnDayPlayAllGameCount = 0;
        }
        else 
        {
            m_OnDayPlayAllGameCount = GetOnDayPlayAllGameCount;
            m_OnDayPlayAllGameCount++;
        }
        PlayerPrefs.SetInt("OnDayPlayAllGameCount", m_OnDayPlayAllGameCount);
    }



    //当天领取惊喜金币的视频次数
    private static int m_OnDayShowGoldCount = 0;
    public static int GetOnDayShowGoldCount
    {
        get
        {
            m_OnDayShowGoldCount = PlayerPrefs.GetInt("OnDayShowGoldCount", 0);
            return m_OnDayShowGoldCount;
        }
    }
    public static void SetOnDayShowGoldCount(int v)
    {
        // Same reset-or-add-one rule as the daily game count. The saved value is reloaded only on
        // the increment branch.
        if (v < 0)
        {
            m_OnDayShowGoldCount = 0;
        }
        else {
            m_OnDayShowGoldCount = GetOnDayShowGoldCount;
            m_OnDayShowGoldCount++;
        }
        PlayerPrefs.SetInt("OnDayShowGoldCount", m_OnDayShowGoldCount);
    }








    //寿司
    private static int m_HaveShouShi = 0;
    public static int GetHaveShouShi
    {
        get
        {
            m_HaveShouShi = PlayerPrefs.GetInt("HaveShouShi", 0);
            return m_HaveShouShi;
        }
    }
    public static void SetHaveShouShi()
    {
        m_HaveShouShi = GetHaveShouShi;
        // Counts calls from 0, adding one each time.
        m_HaveShouShi++;
        PlayerPrefs.SetInt("HaveShouShi", m_HaveShouShi);
    }


    //点击去好评次数

    private static int m_GoComment = 0;
    public static int GetGoComment
    {
        get
        {
            m_GoComment = PlayerPrefs.GetInt("GoComment", 0);
            return m_GoComment;
        }
    }
    public static void SetGoComment()
    {
        m_GoComment = GetGoComment;
        // Counts calls from 0, adding one each time.
        m_GoComment++;
        PlayerPrefs.SetInt("GoComment", m_GoComment);
    }


    //点击金币按钮
    private static int m_HaveGold = 0;
    public static int GetHaveGold
    {
        get
        {
            m_HaveGold = PlayerPrefs.GetInt("HaveGold", 0);
            return m_HaveGold;
        }
    }
    public static void SetHaveGold()
    {
        // Always stores 1, so once set this value stays 1 through this API.
        m_HaveGold = 1;
        PlayerPrefs.SetInt("HaveGold", m_HaveGold);
    }






    //是否提交问券
    private static int m_SubmitSurvey = 0;
    public static int GetSubmitSurvey
    {
        get
        {
            m_SubmitSurvey = PlayerPrefs.GetInt("SubmitSurvey", 0);
            return m_SubmitSurvey;
        }
    }
    public static void SetSubmitSurvey(int v)
    {
        // Stores v as given. An unset key reads as 0.
        m_SubmitSurvey = v;
        PlayerPrefs.SetInt("SubmitSurvey", m_SubmitSurvey);
    }

    //是否有向右划屏

    private static int m_DragLine = 0;
    public static int GetDragLine
    {
        get
        {
            m_DragLine = PlayerPrefs.GetInt("DragLine", 0);
            return m_DragLine;
        }
    }
    public static void SetDragLine(int v)
    {
        // Stores v as given. An unset key reads as 0.
        m_DragLine = v;
        PlayerPrefs.SetInt("DragLine", m_DragLine);
    }



    //是否收集了第一条飞鱼
    private static int m_CollectFristFlyFish = 0;
    public static int GetCollectFristFlyFish
    {
        get
        {
            m_CollectFristFlyFish = PlayerPrefs.GetInt("CollectFristFlyFish", 0);
            return m_CollectFristFlyFish;
        }
    }
    public static void SetCollectFristFlyFish(int v)
    {
        // Stores v as given. An unset key reads as 0.
        m_CollectFristFlyFish = v;
        PlayerPrefs.SetInt("CollectFristFlyFish", m_CollectFristFlyFish);
    }


    #endregion




}
