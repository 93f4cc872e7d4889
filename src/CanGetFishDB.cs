/*
 * Keeps a list of fish ids in PlayerPrefs as comma-terminated text under FishIdKey. SaveId writes
 * the list and hands back a fresh read, and GetDict parses the text. ClearAll stores an empty
 * string, which GetDict reads as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CanGetFishDB : MonoBehaviour
{
    //定义指引数据存储的平面对应的静态类
   public const string FishIdKey = "CanGetFishDataTable";

  public  static CanGetFishDB Instance = new CanGetFishDB();

    public List<int> SaveId(List<int> currentDict)
    {
        string txt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(FishIdKey, txt);

       return GetDict();
    }
    /// <summary>
    /// Each id is followed by a comma, so [3, 5] becomes "3,5," and an empty list becomes "".
    /// </summary>
    public string GetTxtByList(List<int> dict)
    {
        StringBuilder stringBuilder = new StringBuilder();
        if (dict.Count > 0)
        {
            for (int i = 0; i < dict.Count; i++)
            {
                stringBuilder.Append(dict[i]);
                stringBuilder.Append(",");
            }
        }

        return stringBuilder.ToString();
    }
    public List<int> GetDict()
    {
        List<int> dict = GetEmptyDict();
        string txt = PlayerPrefs.GetString(FishIdKey);

        if (string.IsNullOrEmpty(txt))
        {
            return dict;
        }
        string[] arry = txt.Split(',');
      
        if (arry.Length>0)
        {
            // Length-1 skips the empty piece after the trailing comma, so "3,5," splits into "3",
            // "5", "" and yields [3, 5]. int.Parse throws on any other non-numeric piece.
            for (int i = 0; i < arry.Length-1; i++)
            {
                dict.Add(int.Parse(arry[i]));
            }
           
        }

        return dict;
    }
    private List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();
        return dict;
    }

    public void ClearAll()
    {
        PlayerPrefs.SetString(FishIdKey, string.Empty);
    }
}
