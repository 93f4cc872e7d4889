/*
 * Holds the survey answer texts and sends a chosen answer through GameClient, then marks the
 * survey as submitted in PlayerAccountDB.
 */
using System.Collections.Generic;
using UnityEngine;

public class SurveyQustion : MonoBehaviour
{
    // 问卷答案文字，每个 SurveyItem 随机取走一条显示
    public List<string> AllTitleDirctionList = new List<string>
    {
        "Catching new fish",
        "Upgrading my rod",
        "Opening treasure boxes",
        "Collecting fish in the fish home",
        "The Christmas event",
    };

    // 发送所选答案（编号和按钮所在 SurveyItem 显示的文字），并记下已提交问卷
    public void ClickBtn(int id, Transform btnTran)
    {
        SurveyItem item = btnTran.GetComponentInParent<SurveyItem>();
        // A button with no SurveyItem above it sends an empty text, but its id is still sent.
        string answer = item != null ? item.m_dicText.text : "";
        GameClient.Instance.sendSurvey(id, answer);
        PlayerAccountDB.SetSubmitSurvey(1);
    }
}
