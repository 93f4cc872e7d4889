/*
 * Fills a head image, a name and a description for the element with this id from LoadGameConfigDB.
 * It refills them whenever the UI-language event fires with OpenCloseSettign.UILanguage.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetElementDirction : MonoBehaviour {

    public int id;
    public Image HeadImage;
    public Text nameText;
    public Text Dirction;

    // Use this for initialization
    void Start()
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(OnLanguageEvent_Click);
        CreatElementDirction();
    }

    private void OnDestroy()
    {
        // Removing the listener keeps the shared event from calling into a destroyed object.
        SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(OnLanguageEvent_Click);
    }

    private void OnLanguageEvent_Click(OpenCloseSettign setting)
    {
        if (setting == OpenCloseSettign.UILanguage)
        {
            CreatElementDirction();
        }
    }

    public void CreatElementDirction()
    {
        GameElementDirctionDataTableInfo info = LoadGameConfigDB.Instance.GetElementDirctionInfo(id);
        HeadImage.sprite = info.Picture;
        // Language setting 0 selects the En fields; any other value selects the Ch fields.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            nameText.text = info.EnName;
            Dirction.text = info.EnDirction;
        }
        else
        {
            nameText.text = info.ChName;
            Dirction.text = info.ChDirction;
        }
    }
}
