using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Owned rod ids in PlayerPrefs as comma-terminated text, e.g. [1,3] becomes "1,3,"; rod 1 is
/// always owned.
/// </summary>
public class FishRodSaveDB
{
    public static FishRodSaveDB Instance = new FishRodSaveDB();

    public const string FishRodId = "OwnFishRodDataTable";//渔竿ID
    /// <summary>
    /// 保存新输入的字典
    /// </summary>
    public List<int> SaveTime(List<int> currentDict)
    {
        string text = GetTxtByList(currentDict);

        PlayerPrefs.SetString(FishRodId, text);

        return GetDict();
    }
    /// <summary>
    /// 用列表传入一个字符串
    /// </summary>
    public string GetTxtByList(List<int> dict)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < dict.Count; i++)
        {
            sb.Append(dict[i]);
            sb.Append(",");
        }
        return sb.ToString();
    }
    /// <summary>
    /// 获取字典
    /// </summary>
    public List<int> GetDict()
    {
        List<int> finalList = GetEmptyDict();
        string text = PlayerPrefs.GetString(FishRodId);

        if (string.IsNullOrEmpty(text))
        {
            return finalList;
        }
        int n = 0;
        string[] listTxt = text.Split(',');
        for (int i = 0; i < listTxt.Length - 1; i++)
        {
            int.TryParse(listTxt[i], out n);
            // The default rod 1 is already in the list, so it is not added twice.
            if (n <= 1)
            {
                continue;
            }
            finalList.Add(n);
        }
        return finalList;
    }

    private List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();
        dict.Add(1);
        return dict;
    }
}
