using UnityEngine.UI;

// Level_Shop's survey: GameClient (the survey server's client; its test button m_testBtn is the placeholder
// child "GameClient/m_testBtn") and the survey panel, whose SurveyItems each draw an answer text and send it.
public static partial class Scenes
{
    static partial void ShopSurvey(ShopScene s)
    {
        Go("GameClient", s.Canvas).AddComponent<GameClient>();
        SurveyQustion q = Add<SurveyQustion>("SurveyPanel", s.Canvas);
        Txt("SurveyTitle", q.transform, "What do you like most?");
        for (int i = 1; i <= 3; i++)
        {
            // The button sits on the SurveyItem's object, so ClickBtn finds the item and its answer text.
            Button b = Btn("SurveyItem" + i, q.transform);
            SurveyItem item = b.gameObject.AddComponent<SurveyItem>();
            item.id = i;
            item.m_surveyQustion = q;
            item.m_btn = b;
            item.m_dicText = Txt("Answer", b.transform);
        }
    }
}
