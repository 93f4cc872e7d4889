using UnityEngine;

/// <summary>
/// 背景音乐：普通音乐和特殊音乐（逃生门出现时）切换，音乐设置为 0 时不播放。
/// </summary>
public class BgMusicController : MonoBehaviour
{
    /// <summary>
    /// The last BgMusicController to run Awake is the one held here.
    /// </summary>
    public static BgMusicController Instence = null;

    public AudioSource m_AudioSource;//背景音乐音源
    public AudioClip m_BgMusic;//普通背景音乐
    public AudioClip m_SpecailBgMusic;//特殊背景音乐

    void Awake()
    {
        Instence = this;
    }

    public void PlayBgMusic()
    {
        Play(m_BgMusic);
    }

    public void PlaySpecailBgMusic()
    {
        Play(m_SpecailBgMusic);
    }

    void Play(AudioClip clip)
    {
        // The clip is set even with music off, so the source always holds the current track.
        m_AudioSource.clip = clip;
        if (PlayerAccountDB.SettingMusic != 0)
        {
            m_AudioSource.Play();
        }
    }
}
