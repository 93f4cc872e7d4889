/*
 * Persists two things in PlayerPrefs: the NeedAdd counter and a list of task ids under
 * TaskIdDiffice. The list is stored as comma-terminated text and always read back starting with id
 * 1, whether or not 1 was saved. SaveId writes the list and returns a fresh read, and ClearAll
 * leaves a list of just [1].
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
/// <summary>
/// 完成和完成过的task
/// </summary>
public class TaskBarDB
{

    //保存 已完成的task
    public const string TaskIdDiffice = "HaveFishDataTable";//已经购买过的鱼
   
   public static TaskBarDB Instence = new TaskBarDB();
    private static int m_NeedAdd = 0;

    /// <summary>
    /// Re-reads PlayerPrefs on every access, so m_NeedAdd only mirrors the stored value; an unset
    /// key reads as 0.
    /// </summary>
    public static int GetNeedAdd
    {
        get
        {
            m_NeedAdd = PlayerPrefs.GetInt("NeedAdd", 0);
            return m_NeedAdd;
        }
    }
    public static void SetNeedAdd(int v)
    {
        // Negative values are stored as 0, so -3 saves 0 while 4 saves 4.
        if (v<0)
        {
            m_NeedAdd = 0;
        }
        else
        {
            m_NeedAdd = v;
        }
       
        PlayerPrefs.SetInt("NeedAdd", m_NeedAdd);
    }
 


    /// <summary>
    /// 保存任务id
    /// </summary>
    /// <param name="currentDict"></param>
    /// <returns></returns>
    public List<int> SaveId(List<int> currentDict)
    {
        string txt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(TaskIdDiffice, txt);

       return GetDict();
    }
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
    /// <summary>
    /// 获取任务id
    /// </summary>
    /// <returns></returns>
    public List<int> GetDict()
    {
        // Example: saved "1,4,7," gives [1, 4, 7], and "4,7," gives the same list. An empty or
        // cleared value gives [1]. int.Parse throws on a non-numeric piece.
        List<int> dict = GetEmptyDict();
        string txt = PlayerPrefs.GetString(TaskIdDiffice);

        if (string.IsNullOrEmpty(txt))
        {
            return dict;
        }
        string[] arry = txt.Split(',');
      
        if (arry.Length>0)
        {
            // Stops before the last piece, because the trailing comma leaves an empty string
            // there. The saved id 1 is skipped, since the list already starts with it.
            for (int i = 0; i < arry.Length-1; i++)
            {
                if (int.Parse(arry[i]) == 1)
                {
                    continue;
                }
                dict.Add(int.Parse(arry[i]));
            }
           
        }

        return dict;
    }
    private List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();
        dict.Add(1);
        return dict;
    }

    public void ClearAll()
    {
        PlayerPrefs.SetString(TaskIdDiffice, string.Empty);
    }
}
