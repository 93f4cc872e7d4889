/*
 * Runs the shop screen. Awake publishes the static Instance so other scripts, such as the F5 coin
 * key, can refresh the gold text, and Start shows the current theme's background and coin count.
 * After a theme change, RefreshState walks the theme items. Among open items, the current theme
 * hides its state text and the others show the unlocked text. Items in other states are left
 * alone, and the background is reloaded last.
 */
using Mr.AR;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Panel_Shop : MonoBehaviour
{
    public static Panel_Shop Instance = null;

    public Image ThemeBg;
    public Text GoldRMBCount;
    public List<ShopThemeItem> ThemeItemList = new List<ShopThemeItem>();

    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        RefreshBg();
        RefreshGoldRMB();
    }

    /// <summary>
    /// 刷新金币数量
    /// </summary>
    public void RefreshGoldRMB ()
    {
        if (GoldRMBCount != null)
        {
            GoldRMBCount.text = PlayerAccountDB.CoinCount.ToString();
        }
    }

    /// <summary>
    /// 刷新背景
    /// </summary>
    void RefreshBg()
    {
        ThemeInfo info = PlayerAccountDB.GetThemeInfo();
        if (ThemeBg != null)
        {
            ThemeBg.sprite = info.BgImage;
        }
    }

    /// <summary>
    /// 刷新状态
    /// </summary>
    public void RefreshState()
    {
        var currentid = PlayerAccountDB.CurrentTheme;
        for (Int32 i = 0; i < ThemeItemList.Count; i++)
        {
            ShopThemeItem item = ThemeItemList[i];
            if (item != null)
            {
                if (item.m_EnumItemState == ShopThemeItem.EnumItemState.Open)
                {
                    if (item.ThemeID == currentid)
                    {
                        item.HideStateText();
                    }
                    else
                    {
                        item.ShowSuccessUnlock();
                    }
                }
            }
        }
        RefreshBg();
    }
}
