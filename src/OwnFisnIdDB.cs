/*
 * Persists the owned fish ids in PlayerPrefs as one comma-separated string under a fixed key.
 * SaveTime writes the list and reads it straight back through GetDict, so the caller gets the
 * stored form, with ids of 0 or less dropped and a 0 placeholder at index 0. ClearAll stores an
 * empty string, which GetDict reads as just the placeholder.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  已经拥有的鱼的一个Id集合
/// </summary>
public class OwnFisnIdDB
{
    public static OwnFisnIdDB Instance = new OwnFisnIdDB();

    public const string levelTimeKey = "OwnFishDataTable";

    /// <summary>
    /// 首页修改存储螃蟹id
    /// </summary>
    /// <param name="currentDict"></param>
    /// <returns></returns>
    public List<int> SaveTime(List<int> currentDict)
    {
        string idTxt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, idTxt);

        return GetDict();
    }

    /// <summary>
    /// 转换字符串
    /// </summary>
    /// <param name="dict"></param>
    /// <returns></returns>
    public string GetTxtByList(List<int> dict)
    {
        StringBuilder idTxt = new StringBuilder();

        if (dict.Count > 0)
        {
            for (int i = 0; i < dict.Count; i++)
            {
                idTxt.Append(dict[i]);
                // Every id, including the last, is followed by a comma, so [0, 3, 7] becomes
                // "0,3,7,".
                idTxt.Append(",");
            }
        }
        return idTxt.ToString();
    }

    /// <summary>
    /// 获取排序列表List 目前第0个下标没用
    /// </summary>
    /// <returns></returns>
    public List<int> GetDict()
    {
        List<int> idList = GetEmptyDict();
        string idTxt = PlayerPrefs.GetString(levelTimeKey);

        if (string.IsNullOrEmpty(idTxt))
        {
            return idList;
        }

        string[] idPieces = idTxt.Split(',');
        if (idPieces.Length > 0)
        {
            // Stops one short because the trailing comma leaves an empty last piece. For example,
            // "0,3,7," splits into 0, 3, 7 and an empty piece; 0 is skipped, so the result is [0,
            // 3, 7], with 0 being the placeholder.
            for (int i = 0; i < idPieces.Length - 1; i++)
            {
                // int.Parse throws on any non-numeric piece, so the key must only hold text in the
                // format GetTxtByList writes.
                if (int.Parse(idPieces[i]) > 0)
                {
                    idList.Add(int.Parse(idPieces[i]));
                }
            }
        }
        return idList;
    }
    /// <summary>
    /// 获取空关卡类型 
    /// </summary>
    /// <returns></returns>
    List<int> GetEmptyDict()
    {
        List<int> idList = new List<int>();
        //set level score to zero
        idList.Add(0);

        return idList;
    }

    /// <summary>
    /// 设置排行榜所有玩家
    /// </summary>
    void SetAll(List<int> idList )
    {
        // Adds ids 1 to 50, then 201 to 205 for i 51 to 55; for example, i 51 gives 51 - 50 + 200
        // = 201.
        for (int i=1;i<56;i++)
        {
            if(i<51)
            {
                idList.Add(i);
            }
            else
            {
                idList.Add(i-50+200);
            }
        }
    }
    /// <summary>
    /// 清除存储记录
    /// </summary>
    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }
}
