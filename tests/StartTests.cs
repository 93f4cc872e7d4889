/*
 * Checks the game's start and persistence. The Loading scene hands over to Level_Shop only after
 * its delay. A collected round's coins and owned fish, saved to the prefs file, are read back
 * unchanged by a second Start in the same test.
 */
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
    public void ARoundsCoinsAndFishOutliveARestart()
    {
        Start("Level_Shop");
        CastAndContinue(1.2f);
        Do("wait 0.2", "click CollectBtn", "wait 1");
        long coins = PlayerAccountDB.GetAllCoin;
        var fish = OwnFisnIdDB.Instance.GetDict();
        Assert.True(coins > 0 && fish.Count > 1);
        Start("Level_Shop");
        Do("wait 0.5");
        Assert.Equal(coins, PlayerAccountDB.GetAllCoin);
        Assert.Equal(fish, OwnFisnIdDB.Instance.GetDict());
        // The main coin label shows the total as CoinRate formats it.
        Assert.Contains("Coins \"" + UmengAnalytics.Instence.CoinRate(coins) + "\"", Screen());
    }
}
