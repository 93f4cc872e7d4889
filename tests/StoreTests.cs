/*
 * Covers two shops. The rod and fisherman shop is opened by ShopBtn and pays from
 * PlayerAccountDB's coins. The role shop is opened by RoleShopBtn and has its own CoinCount,
 * themes, red dots and key commands. Tests seed PlayerPrefs or the DB lists after Start but before
 * the wait and the shop click, so each shop reads them when it builds its rows. Results are
 * checked through button presence, texts, animator states and the saved lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Play
{
    /// <summary>
    /// The role buy button's label: a price, or a use state once the role is owned.
    /// </summary>
    static string BuyText() { return Text("RoleBuyText"); }

    [Fact]
    public void RodAndFishermanShop()
    {
        Start("Level_Shop");
        // The coins are set before the shop opens, so its rows and coin text see 10000.
        PlayerAccountDB.SetAllCoin(10000);
        Do("wait 0.5", "click ShopBtn");
        Assert.Null(Find("MainUI"));
        Assert.Equal("Wooden Rod", Text("cell_2/Name"));
        Assert.Equal("2K", Text("cell_2/Price"));
        Do("click cell_2/BuyBtn", "click cell_2/UseBtn");
        // 10000 minus the 2K rod leaves 8000, which is shown as "8K".
        Assert.Equal(8000, PlayerAccountDB.GetAllCoin);
        // The owned rods keep the starting rod 1, and rod 2 is added after it.
        Assert.Equal(new List<int> { 1, 2 }, FishRodSaveDB.Instance.GetDict());
        Assert.Equal(2, PlayerAccountDB.GetCurrentFishRodId);
        Assert.NotNull(Find("ShopFisherman50/Rod2"));
        Assert.Equal("8K", Text("ShopCoins"));
        Do("click ShopRightBtn", "click ShopPlayer51/BuyBtn", "click ShopPlayer51/EquipBtn");
        Assert.Equal("0-1100", Find("ShopPanel").GetComponent<Animator>().CurrentState);
        // The fisherman costs 5000 here: 8000 leaves 3000.
        Assert.Equal(3000, PlayerAccountDB.GetAllCoin);
        Assert.Equal(new List<int> { 50, 51 }, OwnPlayerDB.Instance.GetDict());
        Assert.Equal(51, PlayerAccountDB.GetCurrentPlayerId);
        Assert.NotNull(Find("ShopPlayer50/EquipBtn"));
        Do("click ShopReturnBtn");
        Assert.Null(Find("ShopPanel"));
        Assert.NotNull(Find("MainUI"));
        // The main page's fisherman is now 51, holding rod 2, and 50 is gone.
        Assert.NotNull(Find("Fisherman51/Rod2/Idle"));
        Assert.Null(Find("Fisherman50"));
    }

    [Fact] // Saved owned lists, a box-only rod, too few coins, the pages' ends during the event
    public void ShopRowsFollowTheSavedListsAndCoins()
    {
        Start("Level_Shop");
        // The saved owned lists are written as id strings before the shop opens.
        PlayerPrefs.SetString(FishRodSaveDB.FishRodId, "5,1,");
        PlayerPrefs.SetString(OwnPlayerDB.PlayerId, "3,51,");
        Do("wait 0.5", "click ShopBtn");
        Assert.Equal("Treasure Box", Text("cell_6/Price"));
        Assert.NotNull(Find("cell_6/FromBox"));
        // A rod that only comes from a box has no buy button.
        Assert.Null(Find("cell_6/BuyBtn"));
        Assert.NotNull(Find("cell_2/NoMoney"));
        // The click on a row marked NoMoney is accepted but buys nothing: the owned list below is
        // still only 1 and 5.
        Do("click cell_2/BuyBtn", "click cell_5/UseBtn", "click ShopPlayer51/EquipBtn");
        // Saved as "5,1,", the list comes back as {1, 5}.
        Assert.Equal(new List<int> { 1, 5 }, FishRodSaveDB.Instance.GetDict());
        Assert.Equal(5, PlayerAccountDB.GetCurrentFishRodId);
        Assert.Equal(51, PlayerAccountDB.GetCurrentPlayerId);
        // The rod in use has no use button.
        Assert.Null(Find("cell_5/UseBtn"));
        Do("click ShopRightBtn", "click ShopRightBtn");
        // A second click past the last page leaves the same state as one click, and the same holds
        // at the first page.
        Assert.Equal("0-1100", Find("ShopPanel").GetComponent<Animator>().CurrentState);
        Do("click ShopLeftBtn", "click ShopLeftBtn");
        Assert.Equal("1100-0", Find("ShopPanel").GetComponent<Animator>().CurrentState);
    }

    [Fact]
    public void BuyingAFishLightsItAndStarts()
    {
        Start("Level_Shop");
        Do("wait 0.5", "click RoleShopBtn", "wait 0.1");
        DragShopBg drag = DragShopBg.Instence;
        // The drag bounds the shop sets when it opens.
        Assert.Equal(new[] { 540f, 460f, 22f }, new[] { drag.Width, drag.RightMax, drag.LeftMax });
        Assert.NotNull(Find("RoleShopRedDot"));
        Assert.NotNull(Find("ShopFish3/RedDot"));
        // No start button shows until a fish is bought.
        Assert.Null(Find("FishStartBtn"));
        Do("click BuyFishBtn");
        // The bought fish is added after the starting entry 0.
        Assert.Equal(new List<int> { 0, 3 }, OwnFisnIdDB.Instance.GetDict());
        Assert.Equal("FishLight", Find("ShopFish3").GetComponent<Spine.Unity.SkeletonGraphic>().material.name);
        Assert.Equal("FishDark", Find("ShopFish2").GetComponent<Spine.Unity.SkeletonGraphic>().material.name);
        // The bought fish is drawn lit, and the next fish now carries the red dot.
        Assert.NotNull(Find("ShopFish2/RedDot"));
        Assert.Null(Find("CoinBg"));
        Do("click FishStartBtn");
        Assert.Equal("MainScene", Engine.ActiveScene);
    }

    [Fact] // Red dots against the owned list, Space / Q, Return
    public void RedDotsDebugKeysAndReturn()
    {
        Start("Level_Shop");
        OwnFisnIdDB.Instance.SaveTime(new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 60, 101, 102, 103, 104 });
        // Task counters are seeded at 5, so the key presses' effects show as differences.
        foreach (string key in new[] { "Escape", "AllLongTime", "CommentOurGame", "LookAdCount" }) PlayerPrefs.SetInt(key, 5);
        Do("wait 0.5", "click RoleShopBtn", "wait 0.1");
        Assert.Null(Find("RoleShopRedDot"));
        Assert.Null(Find("ShopFish60/RedDot"));
        // With all 13 ids owned, no fish shows a red dot and nothing is listed as gettable.
        Assert.Empty(CanGetFishDB.Instance.GetDict());
        Assert.Equal("FishLight", Find("ShopFish104").GetComponent<Spine.Unity.SkeletonGraphic>().material.name);
        Do("key Q", "key Space");
        // The keys changed the counters by +1, +1000, +1 and +5 and cut the owned list back to
        // {0}.
        Assert.Equal(new[] { 6, 1005, 6, 10 }, new[] { TaskFinishDB.GetEscape, TaskFinishDB.GetAllLongTime, TaskFinishDB.GetCommentOurGame, TaskFinishDB.GetLookAdCount });
        Assert.Equal(new List<int> { 0 }, OwnFisnIdDB.Instance.GetDict());
        Do("click RoleShopReturnBtn", "wait 0.1");
        Assert.Equal("Level_Shop", Engine.ActiveScene);
        Assert.Null(Find("RoleShop"));
        Assert.NotNull(Find("RoleShopRedDot"));
        // After returning, each of the 13 ids owned before the keys is listed as gettable again,
        // and the red dot is back.
        Assert.Equal(13, CanGetFishDB.Instance.GetDict().Count);
    }

    [Fact]
    public void RoleShopSwipesBuysAndUses()
    {
        Start("Level_Shop");
        // The saved level decides which themes show as unlocked.
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Do("wait 0.5", "click RoleShopBtn", "wait 0.1");
        Assert.Contains("ThemeBg [ThemeBg_1]", Screen());
        Assert.Equal("6 关解锁", Text("Theme3/State/StateText"));
        Assert.Equal("已解锁", Text("Theme2/State/StateText"));
        Do("click Theme2");
        Assert.Contains("ThemeBg [ThemeBg_2]", Screen());
        for (int i = 0; i < 100; i++) Do("key F5");
        // Each F5 adds 1 to the role coins: 100 presses give 100.
        Assert.Equal("100", Text("RoleCoins"));
        Do("drag RoleWindow -300 0");
        // A left swipe moves to role 5 and plays its timeline once.
        Assert.Equal("45-5", Text("TimelineLog"));
        Assert.Equal(1, PlayableDirectorBO.Instance.AnimList.Find(a => a.ID == 45).Cur_PlayableDirector.PlayCount);
        Assert.NotNull(Find("Role5/lock"));
        Do("click RoleBuyBtn");
        Assert.Null(Find("Role5/lock"));
        // Role 5 costs all 100 coins. The button then turns to its use state, and a second click
        // makes role 5 current.
        Assert.Equal("0", Text("RoleCoins"));
        Assert.Equal(0, PlayerAccountDB.CoinCount);
        Assert.Equal("使用", BuyText());
        Do("click RoleBuyBtn");
        Assert.Equal(5, PlayerAccountDB.CurrentUseRoleID);
        Assert.Equal("使用中", BuyText());
        Do("drag HeadIconScroll -200 0");
        Assert.Contains(Engine.LogLines, l => l.Contains("> (-1000"));
    }

    [Fact] // F5 adds to the saved coins; too few coins leaves a role locked; a swipe past the end keeps the centre
    public void RoleStaysLockedWithoutCoinsAndEndsHold()
    {
        Start("Level_Shop");
        // 98 saved plus one F5 gives 99.
        PlayerPrefs.SetInt("CoinCount", 98);
        Do("wait 0.5", "key F5", "click RoleShopBtn", "wait 0.1");
        Assert.Equal("99", Text("RoleCoins"));
        Do("drag RoleWindow 300 0", "drag RoleWindow 300 0", "drag RoleWindow 300 0");
        Assert.Equal("使用中", BuyText());
        // Three right swipes reach the first role. A fourth swipe past the end stays on it, and
        // its timeline is logged again.
        Do("drag RoleWindow 300 0");
        Assert.Equal("11-1", Text("TimelineLog"));
        Do("drag RoleWindow -300 0");
        // Role 2 costs 100, one more than the 99 held.
        Assert.Equal("100", BuyText());
        // The host answers this click, so the purchase is refused: the button is grey, the role
        // stays locked, and the coins and bought list are unchanged.
        Assert.NotNull(Host.Command("click RoleBuyBtn"));
        Assert.Equal(Color.gray, Find("RoleBuyBtn").GetComponent<Image>().color);
        Assert.NotNull(Find("Role2/lock"));
        Assert.Equal(99, PlayerAccountDB.CoinCount);
        Assert.Equal(new List<int> { 1 }, PlayerAccountDB.CurrentShopBuyRole);
    }

    [Fact] // The role button and theme texts follow the language on their next refresh
    public void RoleShopTextsFollowTheLanguage()
    {
        Start("Level_Shop");
        // Roles are bought directly, so the shop opens on an owned role with a use label.
        PlayerAccountDB.BuyShopRole(4);
        PlayerAccountDB.BuyShopRole(5);
        Do("wait 0.5", "click RoleShopBtn", "wait 0.1");
        Assert.Equal("使用", BuyText());
        PlayerAccountDB.SetSettingLaunguage(0);
        Do("drag RoleWindow -300 0");
        // The button follows the new language on the next swipe's refresh, but the theme text
        // keeps the old language until the scene is loaded again.
        Assert.Equal("Use", BuyText());
        Assert.Equal("3 关解锁", Text("Theme2/State/StateText"));
        Do("scene Level_Shop", "wait 0.1", "click RoleShopBtn", "wait 0.1");
        Assert.Equal("Unlock at level 3", Text("Theme2/State/StateText"));
        Assert.Equal("Use", BuyText());
    }
}
