/// <summary>
/// 对战事件指令
/// </summary>
public enum EnumFightCMD
{
    PlayEggAnimation
}
