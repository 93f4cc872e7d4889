/*
 * Drives the settings panel. It shows the stored language in the dropdown and shows or hides the
 * team block according to IsShowTeamInfo. Language changes are written to PlayerAccountDB, then
 * UpdateUILanguageEvent is broadcast with UILanguage so listeners can refresh.
 */
using Mr.AR;
using UnityEngine;
using UnityEngine.UI;

public class Panel_GameSettings : MonoBehaviour {

    public Dropdown dropdownLan;
    public Transform teamInfo;


    public bool IsShowTeamInfo;
    public GameObject TeamPan;//团队Panel
    void Start () {
        if (dropdownLan!=null)
        {
            // Setting Dropdown.value raises onValueChanged when the new value differs from the
            // current one.
            dropdownLan.value = PlayerAccountDB.SettingLaunguage;
        }
    
        if (IsShowTeamInfo)
        {
            ShowTeamInfo();
        }
        else
        {
            HideTeamInfo();
        }
	}
	/// <summary>
	/// 显示团队信息 
	/// </summary>
	void ShowTeamInfo()
    {
        if (teamInfo != null)
        {
            teamInfo.gameObject.SetActive(true);
        }
    }
    void HideTeamInfo()
    {
        if (teamInfo != null)
        {
            teamInfo.gameObject.SetActive(false);
        }
    }

    public void OnClickChangeLuang()
    {
        if (VoiceContorller.Instence !=null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        // Toggles between 0 and 1; any other stored value, such as 2, becomes 0.
        if (PlayerAccountDB.SettingLaunguage==0)
        {
            PlayerAccountDB.SetSettingLaunguage(1);
        }
        else
        {
            PlayerAccountDB.SetSettingLaunguage(0);
        }

        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
    }
    /// <summary>
    /// TEAM的显示于隐藏
    /// </summary>
    public void SetTeamActive()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        // TeamPan has no null check, so it must be assigned in the inspector.
        if (TeamPan.activeSelf)
        {
            TeamPan.SetActive(false);
        }
        else
        {
            TeamPan.SetActive(true);
        }
    }


    public void OnClick_OnValueChanged()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        if (dropdownLan!=null)
        {
            // The dropdown index is stored as the language value, so the option order must match
            // the language numbering.
            PlayerAccountDB.SetSettingLaunguage(dropdownLan.value);
            SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
            Debug.LogFormat("{0}  click:{1}", Time.time, dropdownLan.value);
        }

    }
}
