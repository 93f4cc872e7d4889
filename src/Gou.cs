/*
 * Runs the fishing hook during a catch run. Each enable clears the rope points and effects left
 * from the last run and starts a poll every 0.01 s; while the background is returning, the poll
 * turns on only the fish colliders near the hook and destroys fish far below it. A trigger hit by
 * an object with FishData copies that fish's values into fields. It then shows a coin popup and a
 * hanging picture, and updates coins, rate and fish lists on UI_GameController. After that it
 * stops the background once enough grid units are caught or a box is hit, and feeds the level task
 * and the daily and achievement counters.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gou : MonoBehaviour
{
    public int count;
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened hook.
    /// </summary>
    public static Gou Instence = null;
    public BoxCollider2D m_GouBoxCollider;

    public GameObject m_CoinPrefab;
    public GameObject m_SpecialFishCoinPrefab;
    public GameObject m_BestFishCoinPrefab;

    public GameObject currentCoinPrefab;
    public Transform m_uiPanel;
    public GameObject m_imagePrefab;

    public bool isNotBox;   //是不是通关那条鱼 

    public Sprite m_spr;

    Vector3 fishPosition;
    public List<Transform> PicturePstList = new List<Transform>();

    public Transform m_Point;
    public RopePointBase m_firstRp1;
    public Transform pointPansent;
    public SpRopePoint m_PointPrefab;

    /// <summary>
    /// FishValue, FishRate and isNew are copied from the fish just caught in OnTriggerEnter2D;
    /// CreatCoin reads FishValue and isNew, so they must be set before it is called.
    /// </summary>
    private int FishValue;
    private int FishRate;
    private bool isNew;
    /// <summary>
    /// Fish colliders whose enabled state updateFish switches by distance to the hook; destroyed
    /// entries become null and are pruned there.
    /// </summary>
    public List<Collider2D> m_ControllerCreatFishAllFishList = new List<Collider2D>(); // 所有创建鱼列表 

    private GameConTask m_GameConTask = new GameConTask();

    private ControllerDayTask m_ControllerDayTask;

    /// <summary>
    /// Number of TX_TuoWeiList objects to show; reset to 0 on enable and capped at 8 in CreatPict.
    /// </summary>
    private int SpecailCount;   //需要显示的土味渣渣数量
    public List<GameObject> TX_TuoWeiList = new List<GameObject>(); //土味渣渣列表

    /// <summary>
    /// Every transform here gets its up axis aligned with the line from m_Point to the hook each
    /// frame.
    /// </summary>
    public List<Transform> FishTransformList = new List<Transform>();     //所有鱼 Transform
    /// <summary>
    /// Rope points spawned by CreatPict, kept so DeatoryPoint can destroy them when the hook is
    /// enabled again.
    /// </summary>
    public List<Transform> PointTransformList = new List<Transform>();
    public Image m_GouImage;    //gou image
    public Sprite m_GoldSprite;//gou image

    private void Awake()
    {
        Instence = this;
    }
    private void OnEnable()
    {
        // Resets the catch count and the run's coin total. It also destroys the previous run's
        // rope points and hides every effect, because SpecailCount is 0 when SetSpecailTxShow
        // runs.
        count = 0;
        UI_GameController.Instence.CurrentCoinNumber = 0;
        DeatoryPoint();
        SpecailCount = 0;
        SetSpecailTxShow();
        // The gold sprite is set only when the flag is 1; no branch switches it back.
        if(PlayerAccountDB.GetHaveGold == 1)
        {
            m_GouImage.sprite = m_GoldSprite;
        }
        // Cancelling first keeps a single repeating schedule if the object is enabled again;
        // polling starts 0.5 s after enable.
        CancelInvoke("updateFish");
        InvokeRepeating("updateFish", 0.5f, 0.01f);


    }

    // Use this for initialization
    void Start()
    {
        m_GouBoxCollider = GetComponent<BoxCollider2D>();
        // Replaces the placeholder GameConTask created at the field with the shared instance that
        // CheckTask updates.
        m_GameConTask = GameConTask.Instence;
        m_ControllerDayTask = ControllerDayTask.Instence;
    }

    /// <summary>
    /// Destroys every stored rope point object and empties the list so the next run starts with
    /// none.
    /// </summary>
    private void DeatoryPoint()
    {
        for (int i = 0; i < PointTransformList.Count; i++)
        {
            Destroy(PointTransformList[i].gameObject);
        }
        PointTransformList.Clear();
    }

    private void updateFish()
    {
        // Fish are culled and switched only while the background reports isBack; otherwise
        // colliders keep their last state.
        if (BgMove.Instence != null && BgMove.Instence.isBack)
        {
            // First pass drops destroyed fish so the second pass can read positions.
            for (int i = 0; i < m_ControllerCreatFishAllFishList.Count; i++)
            {
                if (m_ControllerCreatFishAllFishList[i] == null)
                {
                    m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);
                }
            }
            for (int i = 0; i < m_ControllerCreatFishAllFishList.Count; i++)
            {
                // If a destroyed entry still turns up, it is removed and the rest of the list
                // waits for the next 0.01 s tick.
                if (m_ControllerCreatFishAllFishList[i] == null)
                {
                    m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);
                    return;
                }
                Collider2D currentfish = m_ControllerCreatFishAllFishList[i];
                fishPosition = currentfish.transform.position;
                // Only fish within 1 unit vertically can trigger the hook; with the hook at y = 0,
                // a fish at y = 0.6 is enabled and one at y = 1.5 is not.
                if (Mathf.Abs(fishPosition.y - this.transform.position.y) < 1f)
                {
                    currentfish.enabled = true;
                }
                else
                {
                    currentfish.enabled = false;
                }
                // Fish more than 8 units below the hook are removed and destroyed; with the hook
                // at y = 0, a fish at y = -9 gives -9 < -8.
                if (fishPosition.y - this.transform.position.y < -8f)
                {
                    m_ControllerCreatFishAllFishList.Remove(currentfish);
                    Destroy(currentfish.gameObject);
                }

            }

        }

    }

    private void Update()
    {
        // Direction points from m_Point to the hook, so the caught fish hang along the line.
        Vector3 targetDir = this.transform.position - m_Point.position;     // 目标方向
        targetDir.Normalize();  //单位向量
        for (int i = 0; i < FishTransformList.Count; i++)
        {
            FishTransformList[i].up = targetDir;
        }
    }

    public void SetBoxCollider(bool isEnabled)
    {
        if (isEnabled)
        {
            m_GouBoxCollider.enabled = true;
        }
        else
        {
            m_GouBoxCollider.enabled = false;
        }
    }

    /// <summary>
    /// Picks the popup prefab by fish kind: rare uses the best-fish prefab, special the special
    /// prefab, and every other kind the normal one.
    /// </summary>
    public void CreatCoin(Transform tra, FishEnum fishEnum)
    {

        currentCoinPrefab = m_CoinPrefab;
        if (fishEnum == FishEnum.RareFish)
        {
            currentCoinPrefab = m_BestFishCoinPrefab;
        }
        else if (fishEnum == FishEnum.SpecailFish)
        {
            currentCoinPrefab = m_SpecialFishCoinPrefab;
        }
        else
        {
            currentCoinPrefab = m_CoinPrefab;
        }
        GameObject m_Coin = GameObject.Instantiate(currentCoinPrefab, tra.position,
                                        Quaternion.identity);

        // Normal and special fish show the value, e.g. FishValue 25 gives "+$25"; isNew is passed
        // on once and then cleared so later popups are not flagged.
        if (fishEnum == FishEnum.NormalFish || fishEnum == FishEnum.SpecailFish)
        {
            string damage = "+$" + FishValue.ToString();
            m_Coin.GetComponent<ChangeImageToNum>().damage = damage;
            m_Coin.GetComponent<ChangeImageToNum>().isNew = isNew;
            isNew = false;
        }
        else if (fishEnum == FishEnum.RareFish)
        {
            // Matches the 15 that OnTriggerEnter2D adds to CurrentAddRate for a rare fish.
            string damage = "+15%";
            m_Coin.GetComponent<ChangeImageToNum>().damage = damage;
        }
        m_Coin.transform.SetParent(m_uiPanel);
        m_Coin.transform.localScale = Vector3.one;
        // The popup sits at the fish's local x and at y 0 inside the UI panel.
        m_Coin.transform.localPosition = new Vector3(tra.localPosition.x, 0, 0);
    }

    /// <summary>
    /// Places a picture of the caught fish in a random slot; Random.Range with ints excludes the
    /// upper bound, so the index runs from 0 to Count - 1. It then spawns a rope point at a random
    /// local height from 0 to 9 under pointPansent and links it to m_firstRp1. FishPictureSet is
    /// given the hook and that point.
    /// </summary>
    private void CreatPict(FishEnum fishEnum)
    {
        int randomIndex = Random.Range(0, PicturePstList.Count);
        GameObject m_Picture = GameObject.Instantiate(m_imagePrefab, this.transform.position,
                                                              Quaternion.identity);
        m_Picture.transform.GetChild(0).GetComponent<Image>().sprite = m_spr;
        m_Picture.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        m_Picture.transform.SetParent(PicturePstList[randomIndex]);
        m_Picture.transform.localPosition = Vector3.zero;
        m_Picture.transform.localScale = Vector3.one;

        int randomHeight = Random.Range(0, 10);
        SpRopePoint m_SpPoint = Instantiate(m_PointPrefab);
        m_SpPoint.transform.SetParent(pointPansent);
        m_SpPoint.transform.localPosition = new Vector3(0, randomHeight, 0);
        m_SpPoint.transform.localScale = Vector3.one;
        m_SpPoint.gameObject.SetActive(true);

        m_SpPoint.m_firstRp1 = m_firstRp1;

        m_Picture.GetComponent<FishPictureSet>().SetTran(this.transform, m_SpPoint.transform);

        // Registered so the point is destroyed on the next enable, and the picture is registered
        // for UI_GameController to track.
        PointTransformList.Add(m_SpPoint.transform);

        UI_GameController.Instence.FishPicListObj.Add(m_Picture);

        if (fishEnum == FishEnum.SpecailFish)
        {
            SpecailCount++;
            if (SpecailCount >= 8)  //显示土味渣渣数量不超过8
            {
                SpecailCount = 8;
            }
            SetSpecailTxShow(); //显示土味渣渣
        }
    }
    /// <summary>
    /// Activates the first SpecailCount entries and hides the rest; with a count of 3 and 8
    /// entries, indexes 0 to 2 show and 3 to 7 are hidden.
    /// </summary>
    private void SetSpecailTxShow()
    {
        for (int i = 0; i < TX_TuoWeiList.Count; i++)
        {
            if (i < SpecailCount)
            {
                TX_TuoWeiList[i].SetActive(true);
            }
            else
            {
                TX_TuoWeiList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 接到鱼
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Colliders tagged MainCamera are ignored.
        if (coll.tag == "MainCamera")
        {
            return;
        }
        if (coll.gameObject.GetComponent<FishData>() != null)
        {
            FishData m_FishData = coll.gameObject.GetComponent<FishData>();
            // A fish adds its GridNum, so one catch can count as several units toward canNetFish.
            count += m_FishData.GridNum;
            m_spr = m_FishData.m_Sprite;
            FishValue = m_FishData.Valuable;
            FishRate = m_FishData.AdditionProp;
            m_imagePrefab = m_FishData.Fishprefab;
            if (m_FishData.m_FishEnum == FishEnum.RareFish)
            {
                // Rare fish raise the rate by 15 and go into RateFishList but add no coins;
                // special and normal fish add FishValue to the run's coins.
                VoiceContorller.Instence.PlayXiYouYu();
                UI_GameController.Instence.CurrentAddRate += 15;
                UI_GameController.Instence.RateFishList.Add(m_FishData.FishId);
                CreatCoin(coll.transform, m_FishData.m_FishEnum);
            }
            else if (m_FishData.m_FishEnum == FishEnum.SpecailFish)
            {
                VoiceContorller.Instence.PlayTeShuYu();
                CreatCoin(coll.transform, m_FishData.m_FishEnum);
                UI_GameController.Instence.CurrentCoinNumber += FishValue;
                UI_GameController.Instence.FishList.Add(m_FishData.FishId);
            }
            else if (m_FishData.m_FishEnum == FishEnum.NormalFish)
            {
                UI_GameController.Instence.CurrentCoinNumber += FishValue;
                VoiceContorller.Instence.PlayPuTongYu();
                UI_GameController.Instence.FishList.Add(m_FishData.FishId);
                // isNew is set before CreatCoin so the popup can mark a first catch; only normal
                // fish set it.
                isNew = UI_GameController.Instence.CheckIsNewFish(m_FishData.FishId);
                CreatCoin(coll.transform, m_FishData.m_FishEnum);
            }
            else if (m_FishData.m_FishEnum == FishEnum.BaoXiang)
            {
                VoiceContorller.Instence.PlayXiYouYu();
            }
            else if (m_FishData.m_FishEnum == FishEnum.Obstacle)
            {
                VoiceContorller.Instence.PlayLaJi();
            }
            else if (m_FishData.m_FishEnum == FishEnum.ChristmasFish)
            {
                VoiceContorller.Instence.PlayTeShuYu();
                // Stores the catch by its offset from the activity's first id, e.g. FishId =
                // FirstFishId + 2 stores 2.
                LimitActivitySaveDB.SetListCount(m_FishData.FishId - LimitActivity.FirstFishId);
            }

            UI_GameController.Instence.ShowFishCount(count);
            // Every object with FishData gets a picture, whatever its kind.
            CreatPict(m_FishData.m_FishEnum);

            // A box ends the run at once: the hook stops triggering, the background stops with its
            // speed-up flag set, dragging is locked and the box flag is saved.
            if (m_FishData.m_FishEnum == FishEnum.BaoXiang)
            {
                SetBoxCollider(false);
                BgMove.Instence.IsAddSpeed = true;
                BgMove.Instence.SetStopBgMove();
                BgMove.Instence.IsCanControllerDrag = false;
                PlayerAccountDB.SetHaveBox(1);
            }

            // Reaching the background's fish limit runs the same stop sequence, without saving the
            // box flag.
            if (count >= BgMove.Instence.canNetFish)
            {
                SetBoxCollider(false);
                BgMove.Instence.IsAddSpeed = true;
                BgMove.Instence.SetStopBgMove();
                BgMove.Instence.IsCanControllerDrag = false;
            }
            CheckTask(m_FishData);
            CheckDayTask(m_FishData);
            // Boxes and Christmas fish are only deactivated; every other caught object is
            // destroyed.
            if (m_FishData.m_FishEnum == FishEnum.BaoXiang || m_FishData.m_FishEnum == FishEnum.ChristmasFish)
            {
                coll.gameObject.SetActive(false);
            }
            else
            {
                Destroy(coll.gameObject);
            }
        }

    }
    /// <summary>
    ///检查任务
    /// </summary>
    /// <param name="fishData"></param>
    private void CheckTask(FishData fishData)
    {
        // Exactly one branch matches the current task type, and CheckTaskRate runs afterwards in
        // every case.
        if (m_GameConTask.m_TaskEnum == TaskEnum.SingleFishCount)    //单条鱼数量
        {
            if (fishData.m_FishEnum != FishEnum.Obstacle)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.SingleFishAllCount)   //单条鱼累计数量
        {
            if (fishData.FishId == m_GameConTask.FristNeedFinishTaskID)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.DoubleFishAllCount)   //双条鱼累计数量
        {
            // If both target ids are the same, only the first counter grows, because the else-if
            // never runs.
            if (fishData.FishId == m_GameConTask.FristNeedFinishTaskID)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
            else if (fishData.FishId == m_GameConTask.SecondNeedFinishTaskID)
            {
                m_GameConTask.CurrentSecondTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.FishTypeDifferentCount)   //多种鱼数量
        {
            // Collects distinct fish ids; a repeat catch adds nothing.
            if (!m_GameConTask.AllFishIdDiffice.Contains(fishData.FishId))
            {
                m_GameConTask.AllFishIdDiffice.Add(fishData.FishId);
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.RubbishCount)     //总垃圾数量
        {
            if (fishData.m_FishEnum == FishEnum.Obstacle)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.SpecailFishCount) //总特殊鱼数量
        {
            if (fishData.m_FishEnum == FishEnum.SpecailFish)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }

        else if (m_GameConTask.m_TaskEnum == TaskEnum.xTimerNotFish)    //N无鱼
        {
            // If a non-obstacle catch comes after the timer passes the required count, the task is
            // completed by copying the required count. Setting the timer to -1 stops a second
            // completion.
            if (fishData.m_FishEnum != FishEnum.Obstacle)
            {
                if (BgMove.Instence.timer > m_GameConTask.FristNeedFinishTaskCount)
                {
                    Debug.Log(BgMove.Instence.timer + "/////");
                    m_GameConTask.CurrentFirstTaskFinishCount = m_GameConTask.FristNeedFinishTaskCount;
                    BgMove.Instence.timer = -1;
                }
            }
        }

        m_GameConTask.CheckTaskRate();
    }

    /// <summary>
    /// 检查日常任务
    /// </summary>
    /// <param name="fishData"></param>
    private void CheckDayTask(FishData fishData)
    {
        // The special-fish daily count moves only when the day's task list includes OpenGoldFish.
        if (m_ControllerDayTask.DayTaskTypeList.Contains(e_taskType.OpenGoldFish) && fishData.m_FishEnum == FishEnum.SpecailFish)
        {
            m_ControllerDayTask.CheckDayTaskFinishCount(1, e_taskType.CapthSpecailFish);
        }
        // Every kind except boxes and obstacles counts toward all fish, special fish also toward
        // special fish, obstacles toward rubbish, and boxes count nowhere.
        if (fishData.m_FishEnum != FishEnum.BaoXiang && fishData.m_FishEnum != FishEnum.Obstacle)
        {
            AchiveTaskSaveDB.SetAchieveAllFishCount(1);
            if (fishData.m_FishEnum == FishEnum.SpecailFish)
            {
                AchiveTaskSaveDB.SetAchieveAllSpecailFishCount(1);
            }
        }
        else if (fishData.m_FishEnum == FishEnum.Obstacle)
        {
            AchiveTaskSaveDB.SetAllRubbish(1);
        }

    }


}
