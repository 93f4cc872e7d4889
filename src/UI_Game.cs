/*
 * Controls the start screen. On the first launch it stores a language setting taken from the
 * system language, then plays the logo animation for the stored language. Its button handlers open
 * the settings or other-games page, or load the main or shop scene, each with a click sound.
 */
using UnityEngine;

public class UI_Game : MonoBehaviour
{
    public static UI_Game Instence = null;
    public Animator m_LogoAnimator;
    public GameObject SetPage;
    public GameObject OurGamePage;
    public GameObject Tx;
    void Awake()
    {
        Instence = this;
    }

    // Use this for initialization
    void Start()
    {
        GetLocalLanguage();
        SetLogoAnimator();
    }

    /// <summary>
    /// 获取本地语言
    /// </summary>
    void GetLocalLanguage()
    {
        // FirstEnter 0 marks the first launch; it is then set to 1, so the stored language is not
        // overwritten by the system language on later launches.
        if (PlayerAccountDB.FirstEnter == 0)
        {
            // Chinese and ChineseSimplified store 1, and every other system language,
            // ChineseTraditional included, stores 0.
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                PlayerAccountDB.SetSettingLaunguage(1);
            }
            else
            {
                PlayerAccountDB.SetSettingLaunguage(0);
            }
            PlayerAccountDB.SetFirstEnter(1);
        }
    }

    /// <summary>
    /// 设置logo动画
    /// </summary>
    public void SetLogoAnimator()
    {
        // 0 plays the Animator state named English and any other value plays Chinese, so the
        // controller needs states with those exact names.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            m_LogoAnimator.Play("English");
        }
        else
        {
            m_LogoAnimator.Play("Chinese");
        }
    }

    public void StartGameBtn()
    {
        VoiceContorller.Instence.PlayDiJi();
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
    }

    public void ClickSetBtn()
    {
        SetPage.SetActive(true);
        Tx.SetActive(false);
        VoiceContorller.Instence.PlayDiJi();
    }

    public void ClickShopBtn()
    {
        // LoadScene is not immediate, so the click sound call after it still runs in this frame.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level_Shop");
        VoiceContorller.Instence.PlayDiJi();
    }

    public void ClickOurGameBtn()
    {
        OurGamePage.SetActive(true);
        Tx.SetActive(false);
        VoiceContorller.Instence.PlayDiJi();
    }

    public void ClickRankListBtn()
    {
        VoiceContorller.Instence.PlayDiJi();
    }
}
