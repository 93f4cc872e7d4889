/// <summary>
/// 游戏常量
/// </summary>
public static class AppConfig
{
    //主页按钮指令 (UI_ImageButtonItem.ButtonID)
    public const int Button_1_StartGame = 1;
    /// <summary>
    /// The scenes pass these constants as ButtonID, so changing a value needs no other edit.
    /// </summary>
    public const int Button_2_GameSetting = 2;
    public const int Button_3_Shop = 3;
    public const int Button_4_OtherGame = 4;
    public const int Button_5_GoMainPage = 5;
    public const int Button_101_OpenADforShop = 101;

    //商城角色
    public const int BuyRolePrice = 100;
    /// <summary>
    /// Price of a shop role in coins.
    /// </summary>
    public const int DefaultGiftRoleID = 1;
    public const int ShopMaxRoleCount = 7;
    public const int DefaultGiftThemeID = 1;

    //任务刷新时间：一小时
    public const int TaskFlashTotalSeconds = 3600;
}
