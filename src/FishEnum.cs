/// <summary>
/// 鱼的种类
/// </summary>
public enum FishEnum
{
    /// <summary>
    /// This is value 0, the default. Inserting an entry renumbers those after it.
    /// </summary>
    NormalFish,     //普通鱼
    SpecailFish,    //特殊鱼
    RareFish,       //稀有鱼
    BaoXiang,       //宝箱
    Obstacle,       //垃圾
    ChristmasFish   //圣诞鱼
}
