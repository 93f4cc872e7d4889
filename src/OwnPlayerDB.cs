/*
 * Stores owned rod ids in PlayerPrefs as comma-terminated text; every list read back begins with
 * 50 and keeps only ids above 6.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class OwnPlayerDB : MonoBehaviour
{
    public static OwnPlayerDB Instance = new OwnPlayerDB();

    public const string PlayerId = "NewFishRodDataTable";//渔竿ID
    /// <summary>
    /// 保存新输入的字典
    /// </summary>
    /// <param name="currentDict">当前传入的字典</param>
    /// <returns></returns>
    public List<int> SaveTime(List<int> currentDict)
    {
        string text = GetTxtByList(currentDict);

        PlayerPrefs.SetString(PlayerId, text);

        return GetDict();
    }
    /// <summary>
    /// 用列表传入一个字符串
    /// </summary>
    /// <param name="dict"></param>
    /// <returns></returns>
    public string GetTxtByList(List<int> dict)
    {
        StringBuilder sb = new StringBuilder();
        if (dict.Count > 0)
        {
            for (int i = 0; i < dict.Count; i++)
            {
                sb.Append(dict[i]);
                sb.Append(",");
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// 获取字典
    /// </summary>
    /// <returns></returns>
    public List<int> GetDict()
    {
        List<int> finalList = GetEmptyDict();
        string text = PlayerPrefs.GetString(PlayerId);

        if (string.IsNullOrEmpty(text))
        {
            return finalList;
        }
        else
        {
            int id = 0;
            string[] listTxt = text.Split(',');
            if (listTxt.Length > 0)
            {
                // The last piece after the trailing comma is empty and is never read; e.g.
                // "50,9,12," yields [50,9,12]. A piece that fails to parse yields 0 and is dropped
                // by the id check.
                for (int i = 0; i < listTxt.Length - 1; i++)
                {
                    int.TryParse(listTxt[i], out id);
                    // Ids 6 and below, and the saved 50, are dropped; the list always starts with one 50.
                    if (id <= 6 || id == 50)
                    {
                        continue;
                    }
                    finalList.Add(int.Parse(listTxt[i]));
                }
            }
            else
            {
            }
        }

        return finalList;
    }

    private List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();
        dict.Add(50);
        return dict;
    }

    /// <summary>
    /// Resets storage so that GetDict returns just [50].
    /// </summary>
    public void ClearAll()
    {
        PlayerPrefs.SetString(PlayerId, "50,");
    }
}
