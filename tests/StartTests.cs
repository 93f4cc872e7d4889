using Xunit;

public class StartTests : Play
{
    [Fact]
    public void LoadingScreenOpensTheFishingSceneAfterItsDelay()
    {
        Start("Loading");
        Do("wait 1");
        Assert.Equal("Loading", UnityEngine.Engine.ActiveScene);
        Assert.Equal(1, PlayerAccountDB.GetEnterGame);
        Assert.Equal(0, PlayerAccountDB.GetYetAddOffLineCoin);
        Do("wait 0.3");
        Assert.Equal("Level_Shop", UnityEngine.Engine.ActiveScene);
        Assert.Contains("TapBackground <button>", Screen());
    }

    [Fact]
    public void OwnedRolesOutliveARestart()
    {
        Start("Loading");
        PlayerAccountDB.BuyShopRole(3);
        Start("Loading");
        Assert.Contains(3, PlayerAccountDB.GetShopRoleUnlockList());
        Assert.Contains(AppConfig.DefaultGiftRoleID, PlayerAccountDB.CurrentShopBuyRole);
    }
}
