using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 金币弹出：显示获得的金币、新鱼标记和鱼的图片，一秒后消失。
/// </summary>
public class ChangeImageToNum : MonoBehaviour
{
    public string damage;//显示的金币文字
    public bool isNew;//是否新鱼
    public Sprite spr;//鱼的图片

    public Text m_DamageText;
    public GameObject m_NewObj;//新鱼标记
    public Image m_FishImage;

    // 字段在 Instantiate 之后才赋值，所以在 Start 里显示
    void Start()
    {
        // A null sprite leaves the image's current picture in place.
        m_DamageText.text = damage;
        m_NewObj.SetActive(isNew);
        if (spr != null)
        {
            m_FishImage.sprite = spr;
        }
        // The popup is destroyed one second after Start, not after it is spawned.
        Destroy(gameObject, 1f);
    }
}
