/*
 * Holds one fish's settings for a UI image. Start enables the Image and schedules LoadAD 0.3
 * seconds later, which fetches the config entry for FishId and overwrites the kind, value, sprite,
 * prefab, bonus, grid count and speed. The inspector values in the test region are therefore only
 * defaults until that load runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 该脚本用于鱼的数据信息
/// </summary>
public class FishData : MonoBehaviour
{
    public int FishId;   //鱼的Id
    [Tooltip("完成次数")]
    public int FinishiCount;  //完成次数
    [Tooltip("总的要求")]
    public int NeedFinishCount; //获得鱼需要的总的完成次数
    [Tooltip("预制体")]
    public GameObject Fishprefab; //鱼的预制体
    [Tooltip("鱼的图片")]
    public Sprite m_Sprite;  //鱼的贴图
    [Tooltip("获得该角色条件类型")]
    public FishEnum m_FishEnum; // 获取鱼的方式
    Vector3 screenPoint;
    Image m_Image;
    public float fishWide;//鱼本身的长宽
    public float fishHeigth;//a鱼本身的长宽
    public float imageWide = 85;//自定义的
    public float imageHeigth = 29;//自定义
    public RectTransform rectTransform;
    float defaltX = 0.5f;//这样表示中心点在中间
    float defaltY = 0.1f;

    public Sprite m_ChriBoxSprite;
    #region 测试添加
    [Tooltip("价值多少钱")]
    public int Valuable = 100;
    [Tooltip("出现区域下限")]
    public int AreaMin = 10;
    [Tooltip("出现区域上限")]
    public int AreaMax = 50;
    [Tooltip("是否是直线运动")]
    public bool IsStraight = true;
    [Tooltip("特殊鱼总金币加成比例")]
    public int AdditionProp = 5;
    [Tooltip("占几个格子")]
    public int GridNum = 1;
    [Tooltip("占几个格子")]
    public float MoveSpeed = 60;
    #endregion
    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    List<int> ownFishID = new List<int>();
    void Start()
    {
        // Invoke finds the method by name, so renaming LoadAD stops the load; FishId must be set
        // before the 0.3 seconds pass.
        Invoke("LoadAD", 0.3f);
        m_Image = GetComponent<Image>();
        m_Image.enabled = true;
    }

    void LoadAD()
    {
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);
        m_FishEnum = configInfo.m_FishEnum;
        Valuable = configInfo.Valuable;
        if (m_FishEnum == FishEnum.BaoXiang)
        {
            // A positive day count selects m_ChriBoxSprite; zero or less falls back to the table
            // sprite.
            if (LimitActivitySaveDB.GetHaveDay() > 0)
            {
                m_Sprite = m_ChriBoxSprite;
            }
            else
            {
                m_Sprite = configInfo.m_Sprite;
            }
        }
        else
        {
            m_Sprite = configInfo.m_Sprite;

        }
        Fishprefab = configInfo.Fishprefab;
        AdditionProp = configInfo.AdditionProp;
        GridNum = configInfo.GridNum;
        MoveSpeed = configInfo.MoveSpeed;
        GetComponent<Image>().sprite = m_Sprite;
        if (m_FishEnum == FishEnum.BaoXiang || m_FishEnum == FishEnum.ChristmasFish)
        {

        }
        else
        {
            // Only the BaoXiang and ChristmasFish kinds keep their Collider2D enabled;
            // GetComponent expects one to be attached.
            GetComponent<Collider2D>().enabled = false;

        }


    }

    void LoadFishData()
    {
        VoiceContorller.Instence.PlayDiJi();

    }

}
