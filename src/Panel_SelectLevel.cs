/*
 * Builds and scrolls the level-select list. Start reads the screen ratio to choose a cell prefab
 * and two horizontal offsets. FillLevel then creates one cell per level from levelStart to
 * levelEnd, stacks the cells vertically and sets each state from the last finished level and
 * whether its reward was taken. count marks that the list exists, so later re-enables run
 * FillLevel_Check on the same cells instead of creating new ones. The drag handlers move
 * RowBgTransform vertically, and ClickReturn reactivates UI_GameController's objects and hides
 * this panel.
 */
using Mr.AR;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Panel_SelectLevel : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public UI_GameController UI_GameController=new UI_GameController();

    /// <summary>
    /// 背景视差
    /// </summary>
    public Image PanelBG;  //整体背景图

    #region 格子的来源
    public SelectLevelCell cellLevelPrefab;  //cell预制体
    public SelectLevelCell cell720Prefab;  //cell预制体
    public SelectLevelCell cell960Prefab;  //cell预制体

    public Transform cellLevelPrefabParent_1; //生成cell的挂载点
    #endregion

    public Transform RowBgTransform; //滚动区
    public static Panel_SelectLevel Instance = null;

    //拖拽考虑的因素
    public float DownPoint;
    public bool isDown;
    public bool IsDrag;


    public Int32 levelStart = 1;
    public Int32 levelEnd = 14;

    public Int32 zuoPstx;
    public Int32 youPstx;
    public float Width;
    private float Height;
    private List<SelectLevelCell> levelList = new List<SelectLevelCell>();

    public Int32 count;

    private void Awake()
    {
        // Set in Awake so other scripts can reach this panel from their Start.
        Instance = this;
    }
    void Start()
    {
        GetScreenSize();

        FillLevel();
        // Replaces the object from the field initializer with UI_GameController.Instence, which
        // ClickReturn uses later.
        UI_GameController = UI_GameController.Instence;
    }

    private void OnEnable()
    {
        // Unity calls OnEnable before Start on first activation, while count is still 0. So this
        // runs only on later re-enables, after FillLevel has built the cells.
        if (count > 0)
        {
            FillLevel_Check();
        }
    }

    /// <summary>
    /// 获取屏幕大小
    /// </summary>
    public void GetScreenSize()
    {
        Height = UnityEngine.Screen.height;
        Width = UnityEngine.Screen.width;

        // Height over width, rounded to one decimal, picks the layout. 1440x720 gives 2.0, so the
        // 720 prefab with offsets -170/-200. 1280x960 gives 1.3, so the 960 prefab with -280/-310.
        // Any other ratio falls back to the 720 values.
        float xielv = (float)Math.Round((Height / Width), 1);
        Debug.Log(xielv);

        if (xielv == 2.0f)
        {
            cellLevelPrefab = cell720Prefab;
            youPstx = -170;
            zuoPstx = -200;
        }
        else if (xielv == 1.3f)
        {
            cellLevelPrefab = cell960Prefab;
            youPstx = -280;
            zuoPstx = -310;
        }
        else
        {
            cellLevelPrefab = cell720Prefab;
            youPstx = -170;
            zuoPstx = -200;
        }
    }

    /// <summary>
    /// 点击跳转到主页面
    /// </summary>
    public void OnClick_BackMainPage()
    {
        VoiceContorller.Instence.PlayDiJi();
        SceneManager.LoadScene("Level_01");
    }

    /// <summary>
    /// 添加关卡
    /// </summary>
    public void FillLevel()
    {
        for (Int32 i = levelStart; i <= levelEnd; i++)
        {
            SelectLevelCell cell = GameObject.Instantiate(cellLevelPrefab);
            cell.SetLevelText(this, i, zuoPstx, youPstx);
            cell.gameObject.SetActive(true);
            cell.transform.SetParent(cellLevelPrefabParent_1);
            cell.transform.localScale = Vector3.one;
            // Cells are spaced 170 units apart from y 370 downward: level 1 at 370, level 2 at
            // 200, level 14 at -1840.
            cell.transform.localPosition = new Vector3(0, 370 - (i - 1) * 170, 0);
            cell.name = string.Format("cell_{0}", i);
            
            levelList.Add(cell);

            // With F = GetFinishTaskId: levels below F are finished and collected. Level F shows
            // Finish until its reward is taken (GetTaskGot non-zero), then FinishAndGot. Level F+1
            // stays closed until that reward is taken, then opens, and later levels stay closed.
            // For example, F=3 with the reward not taken gives levels 1-2 collected, 3 finished,
            // and 4 onward closed.
            if (i < PlayerAccountDB.GetFinishTaskId)   //当前玩过的
            {
                cell.On_FinishAndGot();
            }
            else if (i == PlayerAccountDB.GetFinishTaskId) //当前通关的
            {
                if (PlayerAccountDB.GetTaskGot == 0)
                {
                    cell.On_Finish();
                }
                else
                {
                    cell.On_FinishAndGot();
                }
            }
            else if (i == PlayerAccountDB.GetFinishTaskId + 1)  //真正的下一关卡
            {
                if (PlayerAccountDB.GetTaskGot == 0)
                {
                    cell.On_Close();
                }
                else
                {
                    cell.On_Open();
                }
               
            }
            else
            {
                cell.On_Close();
            }

        }
        // Counts completed fills; only whether it is above zero is read, in OnEnable.
        count++;
    }

    public void FillLevel_Check()
    {
        for (Int32 i = 0; i < levelList.Count; i++)
        {
            SelectLevelCell cell = levelList[i];
            // List index i is treated as level i+1, which lines up with FillLevel only while
            // levelStart is 1. The state rules repeat FillLevel's.
            cell.SetLevelText(this, i + 1, zuoPstx, youPstx);

            if ((i + 1) < PlayerAccountDB.GetFinishTaskId)
            {
                cell.On_FinishAndGot();
            }
            else if ((i + 1) == PlayerAccountDB.GetFinishTaskId)
            {
                if (PlayerAccountDB.GetTaskGot == 0)
                {
                    cell.On_Finish();
                }
                else
                {
                    cell.On_FinishAndGot();
                }
            }
            else if ((i +1) == PlayerAccountDB.GetFinishTaskId +1)
            {
                if (PlayerAccountDB.GetTaskGot == 0)
                {
                    cell.On_Close();
                }
                else
                {
                    cell.On_Open();
                }
            }
            else
            {
                cell.On_Close();
            }
        }
    }

    /// <summary>
    /// 删除所有
    /// </summary>
    void DeleteAll()
    {
        for (Int32 i = 0; i < levelList.Count; i++)
        {
            SelectLevelCell cell = levelList[i];
            if (cell != null)
            {
                GameObject.Destroy(cell.gameObject);
            }
        }
    }

    /// <summary> 
    /// 滑动列开始
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        DownPoint = Input.mousePosition.y;
    }
	
	/// <summary>
	/// 滑动返回方向判定 ，地图判定到返回判定。
	/// </summary>
	/// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        // Pixels moved since the previous drag event, because DownPoint is reset at the end. A
        // positive value means the pointer moved up, which clears isDown.
        float diff = Input.mousePosition.y - DownPoint;
        if (diff > 0)
        {
            isDown = false;
        }
        else
        {
            isDown = true;
        }
        float targetY = RowBgTransform.localPosition.y + diff;
        // Clamping at 0 stops the list from being pulled below its starting position; no upper
        // limit is applied here.
        if (targetY <= 0) {
            targetY = 0;
        }
        // A Lerp factor of 30*deltaTime eases toward the target. At 60 fps the factor is 0.5, so
        // half the gap closes this frame. At 30 fps or slower it is 1 or more and Lerp clamps, so
        // the list jumps straight to the target.
        RowBgTransform.localPosition = Vector3.Lerp(RowBgTransform.localPosition, new Vector3(RowBgTransform.localPosition.x, targetY, RowBgTransform.localPosition.z), 30 * Time.deltaTime);
        DownPoint = Input.mousePosition.y;

    }

    public void OnEndDrag(PointerEventData eventData)
    {
       
    }

    public void ClickReturn()
    {
        // Relies on UI_GameController having been found in Start. Its two objects are shown again
        // before this panel deactivates itself.
        UI_GameController.m_TXYuPiao.SetActive(true);
        UI_GameController.m_MainBgObj.SetActive(true);
        VoiceContorller.Instence.PlayDianjiBtn();
        this.gameObject.SetActive(false);
    }
}
