/*
 * Connects the global event hub to audio and debug input. It applies the stored music and sound
 * switches to two audio sources, reacts to UI button commands, and maps F1 to F5 to theme changes
 * and a coin cheat. Start subscribes both handlers and applies the settings once. Later changes
 * arrive as UpdateUILanguageEvent with a Music or Sound value, which re-runs the matching apply
 * method. All shared state lives in PlayerAccountDB's static members, which this class reads and
 * writes.
 */
using Mr.AR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HandleSystemCommonEvent : MonoBehaviour
{
    /// <summary>
    /// 音乐播放器
    /// </summary>
    public AudioSource AudioSourceMusic;
    /// <summary>
    /// 音效
    /// </summary>
    public AudioSource AudioSourceSound;

    // Use this for initialization
    void Start()
    {
        // Listeners are added in Start and removed in OnDestroy, so none stays on the static hub
        // after this object is gone.
        SystemCommonEvent.Instance.GameUIEvent.AddListener(OnEvent_Click);
        SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(OnLanguageEvent_Click);

        Open_AudioSourceMusic();
        Open_AudioSourceSound();

        //提前刷新角色解锁状态
        PlayerAccountDB.GetShopRoleUnlockList();
    }

    private void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUIEvent.RemoveListener(OnEvent_Click);
        SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(OnLanguageEvent_Click);
    }

    /// <summary>
    /// Only two commands do anything here: Button_5_GoMainPage reloads the Level_01 scene and
    /// Button_101_OpenADforShop only logs the time. The other branches are empty, so those commands
    /// are left to other listeners on the same event.
    /// </summary>
    private void OnEvent_Click(UIParameterInfo info)
    {
        if (info.ButtonCMD == AppConfig.Button_1_StartGame)
        {

        }
        else if (info.ButtonCMD == AppConfig.Button_2_GameSetting)
        {

        }
        else if (info.ButtonCMD == AppConfig.Button_3_Shop)
        {

        }
        else if (info.ButtonCMD == AppConfig.Button_5_GoMainPage)
        {
            SceneManager.LoadScene("Level_01");
        }
        else if (info.ButtonCMD == AppConfig.Button_101_OpenADforShop)
        {
            Debug.LogFormat("{0} open ad", Time.time);
        }
        else
        {

        }
    }

    private void Open_AudioSourceMusic()
    {
        if (AudioSourceMusic != null)
        {
            // A stored value of 0 means off and any other value means on. The enabled flag is
            // written only when it differs from the wanted state.
            if (PlayerAccountDB.SettingMusic == 0)
            {
                if (AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = true;
                }
            }
        }

    }

    private void Open_AudioSourceSound()
    {
        if (AudioSourceSound != null)
        {
            if (PlayerAccountDB.SettingSound == 0)
            {
                if (AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Reacts only to the Sound and Music values; UILanguage and any other value pass through with
    /// no effect.
    /// </summary>
    private void OnLanguageEvent_Click(OpenCloseSettign setting)
    {
        if (setting == OpenCloseSettign.Sound)
        {
            Open_AudioSourceSound();
        }
        else if (setting == OpenCloseSettign.Music)
        {
            Open_AudioSourceMusic();
        }
    }

    // Update is called once per frame
    void Update()
    {
        //主题1(默认) P
        if (Input.GetKeyDown(KeyCode.F1))
        {
            // Each key stores the theme id directly, and no screen is refreshed here after the
            // change.
            PlayerAccountDB.SetCurrentTheme(1);
        }
        //主题2 开心蓝
        if (Input.GetKeyDown(KeyCode.F2))
        {
            PlayerAccountDB.SetCurrentTheme(2);
        }
        //主题3 圣诞
        if (Input.GetKeyDown(KeyCode.F3))
        {
            PlayerAccountDB.SetCurrentTheme(3);
        }
        //主题4 夜晚星空
        if (Input.GetKeyDown(KeyCode.F4))
        {
            PlayerAccountDB.SetCurrentTheme(4);
        }

        //增加金币
        if (Input.GetKeyDown(KeyCode.F5))
        {
            PlayerAccountDB.AddCoin(1);
            //刷新ui显示
            if (Panel_Shop.Instance != null)
            {
                // Panel_Shop.Instance is set in the shop's Awake and never cleared, but Unity's
                // overloaded null check is also true for a destroyed panel, so this refresh runs
                // only while a shop is alive.
                Panel_Shop.Instance.RefreshGoldRMB();
            }
        }

    }
}
