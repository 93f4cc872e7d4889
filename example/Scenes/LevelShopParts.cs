// Level_Shop's panels, each group built by the file that owns it.
public static partial class Scenes
{
    static partial void ShopRoundPanels(ShopScene s);
    static partial void ShopAdPanels(ShopScene s);
    static partial void ShopTaskPanels(ShopScene s);
    static partial void ShopStorePanels(ShopScene s);
    static partial void ShopHomePanels(ShopScene s);
    static partial void ShopSurvey(ShopScene s);
}
