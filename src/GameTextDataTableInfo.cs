/*
 * A serializable text row: an id with its English and Chinese strings.
 */
using System;

/// <summary>
/// 多语言文本表的一行
/// </summary>
[Serializable]
public class GameTextDataTableInfo
{
    public int GameTextGUID;
    public string LaunguageEN;
    public string LaunguageCH;
}
