/*
 * Runs the main page. Start picks the logo sprite by language, shows the coin count and subscribes
 * to GameUIEvent, which OnDestroy unsubscribes. Button commands either load another scene or open
 * the settings prefab under m_UI_Setting. Each opened panel is kept in m_UIGOList so the main-page
 * command can destroy them all and bring the page effect back.
 */
using Mr.AR;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Panel_Level01 : MonoBehaviour
{
    /// <summary>
    /// 大的背景
    /// </summary>
    public Image m_Logo;
    public Sprite LogoEn;
    public Sprite LogoCh;
    public Text CoinText;
    public Transform m_UI_Setting;
    public Transform m_MainPageEffect;

    private List<GameObject> m_UIGOList = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        SystemCommonEvent.Instance.GameUIEvent.AddListener(OnEvent_Click);

        // Language 0 selects the English logo and any other value selects the Chinese one.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            if (m_Logo != null)
            {
                m_Logo.sprite = LogoEn;
            }
        }
        else
        {
            if (m_Logo != null)
            {
                m_Logo.sprite = LogoCh;
            }
        }
        // Unlike m_Logo, CoinText has no null check, so it must be assigned.
        CoinText.text = PlayerAccountDB.CoinCount.ToString();
    }

    private void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUIEvent.RemoveListener(OnEvent_Click);
    }

    private void ShowMainPageEffect()
    {
        if (m_MainPageEffect!=null)
        {
            m_MainPageEffect.gameObject.SetActive(true);
        }
    }

    private void HideMainPageEffect()
    {
        if (m_MainPageEffect != null)
        {
            m_MainPageEffect.gameObject.SetActive(false);
        }
    }

    private void OnEvent_Click(UIParameterInfo info)
    {
        Debug.LogFormat("ButtonCMD={0} t:{1}", info.ButtonCMD,Time.time);
        if (info.ButtonCMD == AppConfig.Button_1_StartGame)
        {
            SceneManager.LoadScene("Level_SelectLevel");
        }
        else if (info.ButtonCMD == AppConfig.Button_2_GameSetting)
        {
            GameUIDataTable uiConfig = PlayerAccountDB.GetUIConfig();
            ThemeInfo themeInfo = PlayerAccountDB.GetThemeInfo();
            // The panel is parented with worldPositionStays false, so it keeps its prefab's local
            // layout under m_UI_Setting. The page effect stays hidden while the panel is open.
            GameObject settingPanel = GameObject.Instantiate(uiConfig.UISetting_Prefab);
            settingPanel.transform.SetParent(m_UI_Setting, false);
            m_UIGOList.Add(settingPanel);
            HideMainPageEffect();
        }
        else if (info.ButtonCMD == AppConfig.Button_3_Shop)
        {
            SceneManager.LoadScene("Level_Shop");

        }
        else if (info.ButtonCMD == AppConfig.Button_4_OtherGame)
        {
          
        }
        else if (info.ButtonCMD == AppConfig.Button_5_GoMainPage)
        {
            //销毁所有的界面
            for (Int32 i = 0; i < m_UIGOList.Count; i++)
            {
                // Panels already destroyed elsewhere compare equal to null and are skipped. The
                // Clear afterwards keeps the list from holding dead references.
                GameObject panel = m_UIGOList[i];
                if (panel != null)
                {
                    Destroy(panel);
                }
            }
            m_UIGOList.Clear();

            ShowMainPageEffect();

        }
    }
}
