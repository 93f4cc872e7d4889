/*
 * Fills one survey option button with a random text from the question's shared list. Clicks pass
 * this item's id and transform back to that question.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SurveyItem : MonoBehaviour
{
    public SurveyQustion m_surveyQustion;
    public int id = 1;
    public Button m_btn;

    public Text m_dicText;

    // Start is called before the first frame update
    void Start()
    {
        m_btn.onClick.AddListener(ClickBtn);
        ShowText();
    }

    void ShowText()
    {
        int ranID = UnityEngine.Random.Range(0, m_surveyQustion.AllTitleDirctionList.Count);
        m_dicText.text = m_surveyQustion.AllTitleDirctionList[ranID];
        // Removing the chosen text keeps sibling items from showing the same one. Once the list is
        // empty, Range(0, 0) gives 0 and indexing throws.
        m_surveyQustion.AllTitleDirctionList.Remove(m_surveyQustion.AllTitleDirctionList[ranID]);
    }

    private void ClickBtn()
    {
        m_surveyQustion.ClickBtn(id, m_btn.transform);
    }

}
