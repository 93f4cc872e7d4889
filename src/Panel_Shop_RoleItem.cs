/*
 * Shows one shop role entry as locked or unlocked. On Start it finds its button and a child image
 * whose name contains "lock", wires the click handler, and then calls ShowState. ShowState
 * compares RoleID against the account's unlocked list and tints the icon and lock image to match.
 * It can be called again later to re-read that list, as the role window does after a purchase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;
using UnityEngine.Playables;


public class Panel_Shop_RoleItem : MonoBehaviour 
{
	public Image m_Icon;

    private Button m_BtnBuy;

	private Image m_Lock;

    public int RoleID = 1;


    private List<int> UnlockList = new List<int>();

	void Start ()
	{	
        m_BtnBuy = GetComponent<Button>();

        Image[] list = GetComponentsInChildren<Image>();
        // The search includes this object's own Image, and the default call skips inactive
        // children; if several names contain "lock", the last one found is kept.
        foreach (var item in list)
        {
            if (item != null)
            {
                if (item.name.Contains("lock"))
                {
                    m_Lock = item;
                }
            }
        }

        if (m_BtnBuy != null)
        {
            // Clearing first leaves exactly one On_BtnClick listener, even if listeners were set
            // up elsewhere.
            m_BtnBuy.onClick.RemoveAllListeners();
            m_BtnBuy.onClick.AddListener(On_BtnClick);
        }
        ShowState ();
	}

    public void ShowState()
    {
        UnlockList = PlayerAccountDB.GetShopRoleUnlockList();

        if(UnlockList.Contains(RoleID))
        {
           HideLock();
        }
        else{
            ShowLock();
        }
    }

	private void ShowLock()
	{
		if (m_Lock != null) {
			m_Lock.gameObject.SetActive (true);
		    m_Lock.color = PlayerAccountDB.GetShopLockMaskColor();
		}
        if (m_Icon != null)
        {
            // The icon takes the same color as the lock image, so a locked role shows both in the
            // lock mask color.
            m_Icon.color = PlayerAccountDB.GetShopLockMaskColor();
        }
	}

	private void HideLock()
	{
		if (m_Lock != null) {
			m_Lock.gameObject.SetActive (false);
		    m_Lock.color = Color.white;
		}
        if(m_Icon != null)
        {
            m_Icon.color = Color.white;
        }
	}

    public void On_BtnClick()
    {
        
    }

	private void OnDestroy()
	{
        if(m_BtnBuy != null)
        {
            m_BtnBuy.onClick.RemoveAllListeners();
        }
	}
}
