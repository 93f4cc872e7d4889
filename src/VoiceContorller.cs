/*
 * A scene singleton that plays one-shot sound effects: each public Play method passes its own clip
 * to the private Play, which skips it when the sound setting is 0 and otherwise calls PlayOneShot
 * on the shared AudioSource, so effects can overlap. Instence is set in Awake, so calls made
 * before that see null. Only sound effects pass through here; the music setting is not read.
 */
using UnityEngine;

/// <summary>
/// 音效：每个 Play 在音源上播放对应的音效，音效设置为 0 时不播放。
/// </summary>
public class VoiceContorller : MonoBehaviour
{
    public static VoiceContorller Instence = null;

    /// <summary>
    /// Shared by every effect; PlayOneShot layers a clip over any already playing on this source
    /// without stopping them, and uses the source's volume.
    /// </summary>
    public AudioSource m_AudioSource;//音效音源
    public AudioClip m_Bad;//力量条 Bad
    public AudioClip m_BianPangOrLose;//变胖 / 失败
    public AudioClip m_BianShouOrWin;//变瘦 / 胜利
    public AudioClip m_Chushui;//出水
    public AudioClip m_Coin;//金币
    public AudioClip m_CoinFly;//金币飞
    public AudioClip m_DiJi;//点击
    public AudioClip m_DianjiBtn;//点击按钮
    public AudioClip m_GetTaskAward;//领取任务奖励
    public AudioClip m_Good;//力量条 Good
    public AudioClip m_GouMai;//购买
    public AudioClip m_Great;//力量条 Great
    public AudioClip m_HuoDongJieSuo;//活动解锁
    public AudioClip m_JuanXian;//卷线
    public AudioClip m_KaCha;//拍照
    public AudioClip m_KaiXiang;//开箱
    public AudioClip m_LaJi;//垃圾
    public AudioClip m_Perfact;//力量条 Perfect
    public AudioClip m_PuTongJieSuan;//普通结算
    public AudioClip m_PuTongYu;//普通鱼
    public AudioClip m_SPecailCoin;//特殊金币
    public AudioClip m_ShengJi;//升级
    public AudioClip m_ShowActivityFish;//活动鱼
    public AudioClip m_TaoShengMenDaojishi;//逃生门倒计时
    public AudioClip m_TeShuYu;//特殊鱼
    public AudioClip m_XiYouYu;//稀有鱼
    public AudioClip m_XinTuPian;//新图片

    void Awake()
    {
        Instence = this;
    }

    void Play(AudioClip clip)
    {
        // Only 0 silences; the setting is read on every call, so a change applies to the very next
        // effect.
        if (PlayerAccountDB.SettingSound == 0)
        {
            return;
        }
        m_AudioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// Each public method below only forwards its own clip to Play, so all share the sound-setting
    /// check; a new effect needs a clip field and a wrapper like these.
    /// </summary>
    public void PlayBad()
    {
        Play(m_Bad);
    }

    public void PlayBianPangOrLose()
    {
        Play(m_BianPangOrLose);
    }

    public void PlayBianShouOrWin()
    {
        Play(m_BianShouOrWin);
    }

    public void PlayChushui()
    {
        Play(m_Chushui);
    }

    public void PlayCoin()
    {
        Play(m_Coin);
    }

    public void PlayCoinFly()
    {
        Play(m_CoinFly);
    }

    public void PlayDiJi()
    {
        Play(m_DiJi);
    }

    /// <summary>
    /// The claim-reward dialog calls this on its button tap.
    /// </summary>
    public void PlayDianjiBtn()
    {
        Play(m_DianjiBtn);
    }

    public void PlayGetTaskAward()
    {
        Play(m_GetTaskAward);
    }

    public void PlayGood()
    {
        Play(m_Good);
    }

    public void PlayGouMai()
    {
        Play(m_GouMai);
    }

    public void PlayGreat()
    {
        Play(m_Great);
    }

    public void PlayHuoDongJieSuo()
    {
        Play(m_HuoDongJieSuo);
    }

    public void PlayJuanXian()
    {
        Play(m_JuanXian);
    }

    public void PlayKaCha()
    {
        Play(m_KaCha);
    }

    public void PlayKaiXiang()
    {
        Play(m_KaiXiang);
    }

    public void PlayLaJi()
    {
        Play(m_LaJi);
    }

    public void PlayPerfact()
    {
        Play(m_Perfact);
    }

    public void PlayPuTongJieSuan()
    {
        Play(m_PuTongJieSuan);
    }

    public void PlayPuTongYu()
    {
        Play(m_PuTongYu);
    }

    public void PlaySPecailCoin()
    {
        Play(m_SPecailCoin);
    }

    public void PlayShengJi()
    {
        Play(m_ShengJi);
    }

    public void PlayShowActivityFish()
    {
        Play(m_ShowActivityFish);
    }

    public void PlayTaoShengMenDaojishi()
    {
        Play(m_TaoShengMenDaojishi);
    }

    public void PlayTeShuYu()
    {
        Play(m_TeShuYu);
    }

    public void PlayXiYouYu()
    {
        Play(m_XiYouYu);
    }

    public void PlayXinTuPian()
    {
        Play(m_XinTuPian);
    }
}
