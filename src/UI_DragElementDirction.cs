/*
 * Scrolls a panel vertically while a drag that began on an object named DragBg is in progress, and
 * handles the guide and exit buttons. GetScreenSize picks the allowed y range from the screen's
 * aspect ratio. OnBeginDrag records the pointer, and each OnDrag moves the panel by the pointer's
 * y change since the previous event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_DragElementDirction : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public GameObject ZhiNanObj;//指南
    public GameObject ZhiNanPanel;//指南
    public GameObject SetBgObj;//设置
    public float TopMax;
    public float BottemMax;
    private float Width = 0;
    float Height = 0;

    Vector3 MouseStartPst;
    float Dis;
    public RectTransform BgMove;
    // Use this for initialization
    void Start()
    {
        GetScreenSize();
    }

    public void GetScreenSize()
    {
        //获取屏幕大小
        Width = Screen.width;
        Height = Screen.height;

        // Height over width in pixels, for example 1080 / 1920 = 0.5625 rounds to 0.6; a portrait
        // screen gives a value above 1 and takes the last branch.
        float Rate = (float)System.Math.Round(Height / Width, 1);
        if (Rate == 0.5f)    //0.5
        {

            TopMax = 17;
            BottemMax = 645;
        }
        else if (Rate == 0.6f)   //0.6
        {
            TopMax = 17;
            BottemMax = 645;

        }
        else
        {
            TopMax = 151;
            BottemMax = 544;
        }
    }

    public void TuiChuClick()
    {
        // Plays the guide animation and the click sound, then shows UI_GamePage's ShowPanel.
        UI_GamePage.Instence.PlayZhiNanAnimator();
        VoiceContorller.Instence.PlayDiJi();
        UI_GamePage.Instence.ShowPanel.SetActive(true);
    }

    public void ShouYeTuiChuClick()
    {
        ZhiNanPanel.SetActive(false);
        SetBgObj.SetActive(true);
        VoiceContorller.Instence.PlayDiJi();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // OnDrag checks pointerPressRaycast, the object under the press, rather than the current
        // one, so a drag that began on DragBg keeps scrolling after the pointer leaves it.
        if (eventData.pointerCurrentRaycast.gameObject.name.Equals("DragBg"))
        {
            MouseStartPst = Input.mousePosition;
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerPressRaycast.gameObject.name.Equals("DragBg"))
        {
            // Only the change since the previous event is applied, because MouseStartPst is
            // overwritten right after; for example, pointer y 300 then 320 moves the panel 20
            // along its up vector.
            Dis = Input.mousePosition.y - MouseStartPst.y;

            MouseStartPst = Input.mousePosition;
            BgMove.localPosition += BgMove.transform.up * Dis;
            // BottemMax is the upper y bound and TopMax the lower one; with 151 and 544 the
            // panel's y stays between them, and z is reset to 0.
            if (BgMove.localPosition.y > BottemMax)
            {
                BgMove.localPosition = new Vector3(BgMove.localPosition.x, BottemMax, 0);
            }
            if (BgMove.localPosition.y < TopMax)
            {
                BgMove.localPosition = new Vector3(BgMove.localPosition.x, TopMax, 0);
            }

        }

    }



}
