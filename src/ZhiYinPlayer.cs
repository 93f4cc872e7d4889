/*
 * Steps through the pages in ZhiYinList, showing only the page at Index. Pages 1 to 4 also show
 * BtnPanel and m_Player. After the click that moves Index past 4, it calls AddFirstGetNewFish,
 * shows jiantoushouzhi and deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ZhiYinPlayer : MonoBehaviour
{
    public GameObject BtnPanel;
    public int Index = 0;

    public GameObject m_Player;
    public GameObject jiantoushouzhi;
    public List<GameObject> ZhiYinList = new List<GameObject>();

    void Start()
    {
        OpenPage();
    }
    public void OpenPage()
    {
        for (int i = 0; i < ZhiYinList.Count; i++)
        {
            if(i==Index)
            {
                ZhiYinList[i].SetActive(true);
            }
            else
            {
                ZhiYinList[i].SetActive(false);
            }
        }
        // Index 0, or any value from 5 up, hides the button panel and the player; for example,
        // Index 3 shows both alongside page 3.
        if (Index > 0 && Index < 5)
        {
            BtnPanel.SetActive(true);
            m_Player.SetActive(true);
        }
        else
        {
            BtnPanel.SetActive(false);
            m_Player.SetActive(false);
        }

        jiantoushouzhi.SetActive(false);
    }

    public void ClickPanelBtn()
    {
        Index++;
       VoiceContorller.Instence.PlayDianjiBtn();
    
        OpenPage();
        if (Index > 4)
        {
            PlayerAccountDB.AddFirstGetNewFish();
            jiantoushouzhi.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
