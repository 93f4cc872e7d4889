/// <summary>
/// 设置项：音效、音乐、界面语言
/// </summary>
public enum OpenCloseSettign
{
    Sound,
    Music,
    UILanguage
}
