/*
 * Shows one shop theme's lock state and lets the player pick an unlocked theme. Start reads the
 * press colour from the account, then ShowState compares each configured theme's unlock level with
 * the player's level. It marks this item Open or Close and fills the state text with a localized
 * caption. Clicking an Open item stores its ThemeID as the current theme and asks the shop panel
 * to refresh. Btn_OnDown and Btn_OnUp tint the root and sub-images while the item is pressed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;
using UnityEngine.Playables;


public class ShopThemeItem : MonoBehaviour
{
    public enum EnumItemState
    {
       Close = 1,
       Open = 2,
       CurrentUse = 3,
    }

    public int ThemeID;
    public Transform StateTrans;
    public Text StateText;

    /// <summary>
    /// Stays Close until Start runs ShowState, so a click before then does nothing.
    /// </summary>
    public EnumItemState m_EnumItemState = EnumItemState.Close;

    public Transform MaskImg;
    private Image CurrentImg;

    public Color ColorOnDown = Color.green;
    public Color ColorOnUp = Color.white;

    public List<Image> SubImgList = new List<Image>();

    /// <summary>
    /// Rebuilt on each ShowState call; clearing it first keeps IDs from piling up across calls.
    /// </summary>
    private List<int> UnlockList = new List<int>();

    /// <summary>
    /// The button-down colour from the account overrides whatever was set in the Inspector.
    /// </summary>
    void Start()
    {
        CurrentImg = GetComponent<Image>();
        ColorOnDown = PlayerAccountDB.GetButtonOnDownColor();
            
        ShowState();
    }

    private void ShowMaskImg()
    {
        if(MaskImg != null)
        {
            MaskImg.gameObject.SetActive(true);
        }
    }

    private void HideMaskImg()
    {
        if(MaskImg != null)
        {
            MaskImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the state text and the mask together; the parameterless ShowStateText shows both
    /// together.
    /// </summary>
    public void HideStateText()
    {
        if(StateTrans != null)
        {
            StateTrans.gameObject.SetActive(false);
        }
        HideMaskImg();
    }

    public void ShowStateText()
    {
        if(StateTrans != null)
        {
            StateTrans.gameObject.SetActive(true);
        }
        ShowMaskImg();
    }

    /// <summary>
    /// Makes the text and mask visible, then writes the unlocked caption from language entry 3;
    /// setting 0 selects English.
    /// </summary>
    public void ShowSuccessUnlock()
    {
        ShowStateText();
        GameTextDataTableInfo tabInfo = LoadGameConfigDB.Instance.GetLanguageInfo(3);
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            ShowStateText(tabInfo.LaunguageEN);
        }
        else
        {
            ShowStateText(tabInfo.LaunguageCH);
        }
    }

    private void ShowState()
    {
        // A theme is unlocked once the player's level reaches its unlock level.
        UnlockList.Clear();
        List<ThemeInfo> themes = PlayerAccountDB.GetUIConfig().ThemeList;
        // Example: a theme with UnlockLevel 5 is unlocked at CurrentLevel 5 and locked at
        // CurrentLevel 4.
        for (int i = 0; i < themes.Count; i++)
        {
            if (themes[i].UnlockLevel <= PlayerAccountDB.CurrentLevel)
            {
                UnlockList.Add(themes[i].ID);
            }
        }
        if (UnlockList.Contains(ThemeID))
        {
            m_EnumItemState = EnumItemState.Open;
            // Order matters: ShowSuccessUnlock shows text and mask first, and HideStateText then
            // hides both for the theme in use.
            ShowSuccessUnlock();

            // The theme in use stays unlocked but hides its state text and mask.
            if(PlayerAccountDB.CurrentTheme == ThemeID)
            {
                HideStateText();
            }
        }
        else { 
            m_EnumItemState = EnumItemState.Close;
            ThemeInfo ti = PlayerAccountDB.GetThemeInfoByID(ThemeID);
            GameTextDataTableInfo tabInfo = LoadGameConfigDB.Instance.GetLanguageInfo(4);
            // English puts the caption before the level and Chinese puts it after, e.g. level 5
            // gives "caption 5" versus "5 caption".
            if (PlayerAccountDB.SettingLaunguage == 0)
            {
                // 通过级关卡解锁
                string lockText = string.Format("{0} {1}", tabInfo.LaunguageEN, ti.UnlockLevel);
                ShowStateText(lockText);
            }
            else
            {
                string lockText = string.Format("{0} {1}", ti.UnlockLevel, tabInfo.LaunguageCH);
                ShowStateText(lockText);
            }
        }
    }

    /// <summary>
    /// Only writes the text; visibility comes from the parameterless ShowStateText and
    /// HideStateText.
    /// </summary>
    private void ShowStateText(string txt)
    {
        if(StateText != null)
        {
            StateText.text = txt;
        }
    }

    public void Btn_OnClick()
    {
        // Only an Open theme can be picked; Close and CurrentUse ignore clicks.
        if (m_EnumItemState == EnumItemState.Open)
        {
            // The theme is saved before the shop panel, when present, is asked to refresh.
            PlayerAccountDB.SetCurrentTheme(ThemeID);
            if (Panel_Shop.Instance != null)
            {
                Panel_Shop.Instance.RefreshState();
            }
            Debug.LogFormat("{0} >id: {1}", Time.time, ThemeID);
        }
    }

    /// <summary>
    /// The pressed colour is applied to the root image and every sub-image; Btn_OnUp restores them
    /// to ColorOnUp.
    /// </summary>
    public void Btn_OnDown()
    {
        if (CurrentImg != null)
        {
            CurrentImg.color = ColorOnDown;
        }

        for (int i = 0; i <  SubImgList.Count; i++)
        {
            Image sub = SubImgList[i];
            if(sub != null)
            {
                sub.color = ColorOnDown;
            }
        }

        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }
    }

    /// <summary>
    /// Restores ColorOnUp on the root and every sub-image; unlike Btn_OnDown it plays no sound.
    /// </summary>
    public void Btn_OnUp()
    {
        if (CurrentImg != null)
        {
            CurrentImg.color = ColorOnUp;
        }
        for (int i = 0; i <  SubImgList.Count; i++)
        {
            Image sub = SubImgList[i];
            if(sub != null)
            {
                sub.color = ColorOnUp;
            }
        }
    }
}
