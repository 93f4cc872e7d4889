/// <summary>
/// 鱼竿的获得方式
/// </summary>
public enum ElementCondition
{
    Buy,    //金币购买
    Box     //宝箱获得
}
