/*
 * Stores a list of ints in PlayerPrefs under one key as comma-terminated text and reads it back as
 * a list that always begins with 0.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class NewFishDB
{
    public static NewFishDB Instance = new NewFishDB();

    public const string levelTimeKey = "NewFishDataTable";
    /// <summary>
    /// 保存新输入的字典
    /// </summary>
    /// <param name="currentDict">当前传入的字典</param>
    /// <returns></returns>
    public List<int> SaveTime(List<int> currentDict)
    {
        string text = GetTxtByList(currentDict);

        PlayerPrefs.SetString(levelTimeKey, text);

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
        string text = PlayerPrefs.GetString(levelTimeKey);

        if (string.IsNullOrEmpty(text))
        {
            return finalList;
        }
        else
        {
            // "3,7," splits into "3", "7" and "", and the loop stops before that last empty piece.
            // Pieces that parse to 0, including text that fails to parse because TryParse then
            // yields 0, are skipped.
            int n = 0;
            string[] listTxt = text.Split(',');
            if (listTxt.Length > 0)
            {
                for (int i = 0; i < listTxt.Length - 1; i++)
                {
                    int.TryParse(listTxt[i], out n);
                    if (n == 0)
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

    /// <summary>
    /// Seeds every read result with 0, so GetDict never returns an empty list.
    /// </summary>
    private List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();
        dict.Add(0);
        return dict;
    }

    /// <summary>
    /// After clearing, GetDict returns just [0].
    /// </summary>
    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }
}
