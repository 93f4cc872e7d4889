/*
 * Renders one level-task cell in the level-select panel and lets the player claim its coin reward.
 * SetLevelText fills in the level number, fish sprites and formatted reward from the task table.
 * On_Open, On_Finish, On_FinishAndGot and On_Close then set m_StateOpen to 1, 2, 3 or 0 and toggle
 * the matching status objects and progress texts. ClickGetAward changes account data only in state
 * 2: it marks the task as got, resets both progress counters, passes the reward coins to the
 * account, refreshes the game UI and calls the panel's FillLevel_Check.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectLevelCell : MonoBehaviour
{
	public int levelID;

    // 0 未初始化，1已解锁未完成 2已完成未领取，3已领取
	public int m_StateOpen;

	public Text m_idText;

	public Text m_TastDirction;

	public Text m_CoinText;

	public Text m_Coin2Text;

	public Text m_ProgressText1;

	public Text m_ProgressText2;

	[Tooltip("进度条第一条鱼")]
	public Image m_firtImage;
	[Tooltip("进度条第二条鱼")]
	public Image m_SecoendImage;


	[Tooltip("任务完成")]
	public GameObject m_CanGetImageObj;

	[Tooltip("已经领取")]
	public GameObject m_GotImageObj;

	[Tooltip("解锁未完成")]
	public GameObject m_NotFinishImageObj;

	[Tooltip("进度条")]
	public GameObject m_ProgressObj;

    private Panel_SelectLevel bo;

    /// <summary>
    /// Starts as an empty task entry and is replaced from the table in SetLevelText only when the
    /// panel's count is 0; otherwise it keeps its earlier contents.
    /// </summary>
    GameTaskDataTableInfo Info = new GameTaskDataTableInfo();

    public void ClickGetAward()
    {
		// The click sound plays in every state, including states where nothing else happens.
		VoiceContorller.Instence.PlayDianjiBtn (); 
        if (m_StateOpen == 2)
        {
          

            PlayerAccountDB.SetTaskGot(1);
            GameConTask.Instence.SetTaskText();


            PlayerAccountDB.SetFristFinishTaskCount(0);
            PlayerAccountDB.SetSecondFinishTaskCount(0);
            // The amount passed is the reward count from this cell's current task entry.
            PlayerAccountDB.SetAllCoin(Info.AwardCoinCount);

            UI_GameController.Instence.SetTextNumber();
            UI_GameController.Instence.SetDownCoin();

            bo.FillLevel_Check();
        }
    }
	public RectTransform m_proPst;

    /// <summary>
    /// zuo and you are x positions for the progress marker: you is used when a first fish sprite
    /// exists, zuo when none does, and y is fixed at -32.
    /// </summary>
    public void SetLevelText(Panel_SelectLevel pbo,int level,int zuo,int you)
    {
        levelID = level;

        if (m_idText != null)
        {
            m_idText.text = level + ".";
        }

        bo = pbo;

        if (bo.count == 0)
			Info = LoadGameConfigDB.Instance.GetTaskInfo(levelID);
		if (Info.m_FirstFishSprite != null) {
			m_firtImage.sprite=Info.m_FirstFishSprite;
			m_firtImage.gameObject.SetActive (true);
			m_proPst.localPosition=new Vector3(you,-32,0);
		} else {
			m_firtImage.gameObject.SetActive (false);
			m_proPst.localPosition=new Vector3(zuo,-32,0);
		}
		if (Info.m_SecondFishSprite != null) {
			m_SecoendImage.sprite = Info.m_SecondFishSprite;
			m_SecoendImage.gameObject.SetActive (true);
		} else {
			m_SecoendImage.gameObject.SetActive (false);
		}
		string cion = string.Empty;
		// Integer division truncates: 1500 shows "1k", 2999 shows "2k", and 999 stays "999". The
		// same string goes to both coin labels.
		if (Info.AwardCoinCount / 1000 > 0) {
			cion = Info.AwardCoinCount / 1000 + "k";
		} else {
			cion =Info.AwardCoinCount+"";
		}
		m_CoinText.text = cion;
		m_Coin2Text.text =  cion;

    }

    public void On_Open()
    {
        // Here the progress object is shown whatever IsNeedSave says, unlike On_Finish.
        m_StateOpen = 1;
        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(false);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(true);
        }
        Debug.Log(Info.IsNeedSave + "***" + levelID);
        if (m_ProgressObj != null)
        {
            Debug.Log("显示鱼图");
            m_ProgressObj.SetActive(true);
        }
        if (Info.IsNeedSave)
        {
            if (Info.m_TaskEnum == TaskEnum.DoubleFishAllCount)
            {
                // Progress reads as {done/needed}, for example {3/10}. The second line is filled
                // only for DoubleFishAllCount tasks and is cleared for all others.
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = "{" + PlayerAccountDB.GetSecondFinishTaskCount + "/" + Info.SecondNeedFinishTaskCount + "}";
            }
            else
            {
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = string.Empty;
            }

        }

        m_TastDirction.text = Info.EnDirection;

    }

    public void On_Finish()
    {
        // Shows the claimable marker. Progress is made visible only when IsNeedSave is set and is
        // otherwise left as it was.
        m_StateOpen = 2;
        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(true);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(false);
        }

        if (Info.IsNeedSave)
        {
            if (m_ProgressObj != null)
            {
                m_ProgressObj.SetActive(true);
            }

            if (Info.m_TaskEnum == TaskEnum.DoubleFishAllCount)
            {
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = "{" + PlayerAccountDB.GetSecondFinishTaskCount + "/" + Info.SecondNeedFinishTaskCount + "}";
            }
            else
            {
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = string.Empty;
            }
          
        }

        m_TastDirction.text = Info.EnDirection;
    }

    public void On_FinishAndGot()
    {
        // Shows the got marker and hides the other markers and the progress.
        m_StateOpen = 3;
        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(true);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(false);
        }

        if (m_ProgressObj != null)
        {
            m_ProgressObj.SetActive(false);
        }
        m_TastDirction.text = Info.EnDirection;
    }

    public void On_Close()
    {
        // Resets to state 0 and hides every status object; the description becomes the placeholder
        // "???".
        m_StateOpen = 0;
        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(false);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(false);
        }

        if (m_ProgressObj != null)
        {
            m_ProgressObj.SetActive(false);
        }
        m_TastDirction.text = "???";
    }


	void Start ()
	{

	}


}
