/*
 * Tints a button image and its listed sub-images while it is pressed, and sends the button's ID as
 * ButtonCMD through SendCommonEvent. Start reads the image and replaces the inspector's pressed
 * color with one from PlayerAccountDB. A press also plays a sound. Btn_OnUp sends the event itself
 * before restoring colors, and Btn_OnClick sends the same event alone.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_ImageButtonItem : MonoBehaviour
{
    public int ButtonID;

    private Image CurrentImg;

    /// <summary>
    /// The initializer is only the value used before Start; Start overwrites it from
    /// PlayerAccountDB.
    /// </summary>
    public Color ColorOnDown = Color.green; 
    public Color ColorOnUp = Color.white;

    public List<Image> SubImgList = new List<Image>();

    void Start()
    {
        CurrentImg = GetComponent<Image>();
        ColorOnDown = PlayerAccountDB.GetButtonOnDownColor();
    }

    public void Btn_OnClick()
    {
        UIParameterInfo param = new UIParameterInfo();
        param.ButtonCMD = ButtonID;
        SendCommonEvent.Instance.Send_GameUIEvent(param);
    }

    public void Btn_OnDown()
    {
        if (CurrentImg != null)
        {
            CurrentImg.color = ColorOnDown;
        }

        // Sub-images change color together with the main image, and null entries are skipped.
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

    public void Btn_OnUp()
    {
     
        // The event is sent before the colors go back to ColorOnUp.
        UIParameterInfo param = new UIParameterInfo();
        param.ButtonCMD = ButtonID;
        SendCommonEvent.Instance.Send_GameUIEvent(param);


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
