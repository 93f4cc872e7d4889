using Mr.AR;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 游戏元素--用于关卡设计
/// </summary>
public class GameElement : MonoBehaviour
{

    /// <summary>
    /// 元素Id
    /// </summary>
    [Tooltip("元素Id")]
    public Int32 Id = 0;
    /// <summary>
    /// 元素名称
    /// </summary>
    [Tooltip("元素名称")]
    public String Name = "Player";
    /// <summary>
    /// 元素大小
    /// </summary>
    [Tooltip("元素大小")]
    public Int32 Scale = 100;
    /// <summary>
    /// 元素类型
    /// </summary>
    [Tooltip("元素类型")]
    public GameElementType elementType;
   
    /// <summary>
    /// 元素预制体
    /// </summary>
    [Tooltip("元素预制体")]
    public GameObject ElementPrefab;
   
    /// <summary>
    /// 限制个数
    /// </summary>
    [Tooltip("限制个数")]
    public Int32 LimitCount;

    /// <summary>
    /// 第一次出现的时间
    /// </summary>
    [Tooltip("第一次出现的时间")]
    public Int32 FirstShowTime;
 

    /// <summary>
    /// 距离多少开始追踪
    /// </summary>
    [Tooltip("距离多少开始追踪")]
    public Int32 DisTenceFollow = 5;

    /// <summary>
    /// 元素移动速度
    /// </summary>
    [Tooltip("元素移动速度")]
    public float MoveSpeed = 1;
 
    /// <summary>
    /// 下一个间隔的时长
    /// </summary>
    [Tooltip("下一个间隔的时长")]
    public Int32 IntervalTime = 1;
    /// <summary>
    /// 每次出现的数量
    /// </summary>
    [Tooltip("每次出现的数量")]
    public Int32 WaveNumber = 1;
    /// <summary>
    /// 电网缺口更换间隔
    /// </summary>
    [Tooltip("电网缺口更换间隔")]
    public Int32 GayIntervalTime = 1;
    /// <summary>
    /// 移动速度是否随着时间改变
    /// </summary>
    [Tooltip("移动速度是否随着时间改变")]
    public Boolean IsSpeedFollowTimeChange = true;
    /// <summary>
    /// 玩家
    /// </summary>
    public Transform Player;

    /// <summary>
    /// Random point chosen once in Start; BigMove is the member that would steer towards such a
    /// point.
    /// </summary>
    public Vector3 OtherTarget;
    // Use this for initialization

    void Start()
    {
        OtherTarget = BigOtherTarget();

        // Random.Range with int arguments excludes the upper bound, so the speed gains 0 to 4,
        // e.g. 1 becomes 1 to 5.
        int extraSpeed = UnityEngine.Random.Range(0, 5);
        MoveSpeed += extraSpeed;
    }




    // Update is called once per frame
    void Update()
    { 
    }

    #region 属性
    /// <summary>
    /// 设置属性
    /// </summary>
    public void StartSetValueForProperty(GameElementDataTableInfo info)
    {
        // Only the element type is copied from the table row; the other Inspector values stay as
        // set on the prefab.
        elementType = info.elementType;
    }
    #endregion
    public Vector3 BigOtherTarget()
    {
        Vector3 other = Vector3.zero;
        int widthA = 0;
        int heightA = 0;
        
            // Integer bounds exclude the maximum: y is -10..7 and x is -15..14.
            heightA = UnityEngine.Random.Range(-10,8);
            widthA = UnityEngine.Random.Range(-15,15);
        
        other = new Vector3(widthA, heightA, 0);
        return other;
    }
    void BigMove(Vector3 pst, float speed)
    {
        // The angle is from the target to this object, so a target on the left gives about 0
        // degrees and a target on the right about 180.
        Vector3 diff = transform.position - pst;
        //天鹅转向
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        // Only two facings are used: yaw 0 or 180, which mirrors the sprite left or right.
        if (angle <= 90 && angle >= -90)
        {
            angle = 0;
        }
        else
        {
            angle = 180;
        }
        transform.localEulerAngles = new Vector3(0, angle, 0);
        //天鹅匀速移动方向
        transform.position = Vector3.Lerp(transform.position, pst, speed * Time.deltaTime);
    }



   
 
}
