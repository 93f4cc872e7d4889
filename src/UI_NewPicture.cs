/*
 * Shows a panel that steps through the new fish ids held by UI_GameController, one picture at a
 * time. OnEnable plays a sound, picks the player portrait, copies the list and shows its first
 * entry. Each continue click advances ShowIndex and loads that fish's sprite from the config.
 * After the last entry, the panel hides itself and either opens the box panel and clears the saved
 * box flag, or schedules LoadOverScene 0.1 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UI_NewPicture : MonoBehaviour
{
    int ShowIndex = 0;
    public int FishId = 0;
    public Image m_FishImage;
    public List<int> CurrentNewFishList = new List<int>();
    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    public Sprite m_Nv, m_Nan, m_ChriNan;
    public Image m_PlayerPicImage;
    public Text m_NameText;
    public GameObject m_ContnueBtn;
    public Animator m_PictureAnimator;

    void OnEnable()
    {

        VoiceContorller.Instence.PlayXinTuPian();
        m_ContnueBtn.SetActive(true);

        SetCurrentPlayerPic();

        CurrentNewFishList = UI_GameController.Instence.CurrentNewFishList;

        ShowIndex = 0;
        FishId = 0;
        ShowNewPicture();

    }
    void SetCurrentPlayerPic()
    {
        // Player ids 50 and 51 get their own portrait sprites; any other id falls back to
        // m_ChriNan.
        if (PlayerAccountDB.GetCurrentPlayerId == 50)
        {
            m_PlayerPicImage.sprite = m_Nv;
        }
        else if (PlayerAccountDB.GetCurrentPlayerId == 51)
        {
            m_PlayerPicImage.sprite = m_Nan;
        }
        else
        {
            m_PlayerPicImage.sprite = m_ChriNan;
        }

    }


    void ShowNewPicture()
    {
        // OnEnable expects the shared list to hold at least one id; with an empty list this index
        // lookup throws.
        FishId = CurrentNewFishList[ShowIndex];
        LoadNewFishDB();
    }
    //加载数据
    void LoadNewFishDB()
    {
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);

        m_FishImage.sprite = configInfo.m_NewFishSprite;
    }
    public void ClickContinueBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();

        // With three ids, the third click moves ShowIndex to 3, which is not below Count, so the
        // panel closes instead of showing another picture.
        ShowIndex++;
        if(ShowIndex < CurrentNewFishList.Count)
        {
            ShowNewPicture();
        }
        else
        {
            m_ContnueBtn.SetActive(false);
            gameObject.SetActive(false);

            if (PlayerAccountDB.GetHaveBox == 1)
            {
                UI_GameController.Instence.m_OpenBoxPanel.SetActive(true);
                PlayerAccountDB.SetHaveBox(0);

            }
            else
            {
                Invoke("LoadOverScene", 0.1f);
            }
        }
    }

    //autoclose panel
    void CloseGameObject()
    {

        gameObject.SetActive(false);
    }
    //分享
    public void ClickShare()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        LoginOut.Instance.FacebookShare();

        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Click_Share();
        }

    }

    void LoadOverScene()
    {
        UI_GameController.Instence.m_OverPanel.SetActive(true);
    }
}
