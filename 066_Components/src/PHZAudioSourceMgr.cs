/*
 * Extends AudioSourceMgr with clips for card and table events. Each play method passes one clip
 * and m_SystemAudio to playOneShot and returns its float result. Voice lines for played cards and
 * actions go through VoiceResourceManager on the seat's audio source, keyed by sex tag, region and
 * a Chinese description string.
 */
using UnityEngine;
using System.Threading.Tasks;

/// <summary>
/// 每个游戏需新建该类
/// </summary>
public class PHZAudioSourceMgr : AudioSourceMgr
{
    [Header("出牌相关")]
    public AudioClip m_DealCardClip;
    public AudioClip m_GetCardClip;
    public AudioClip m_OutCardClip;
    public AudioClip m_WinNoneClip;
    public AudioClip m_ShowWinPaiClip;
    public AudioClip m_ShowWinPaiOnTableClip;
    public AudioClip m_ShowBottomClip;
    public AudioClip m_DragonClip;
    public AudioClip m_ShowHuXiClip;
    public AudioClip m_WinMingTangClip;

    [Header("牌局音效")]
    public AudioClip m_CardSortClip;
    public AudioClip m_MoneyChangedClip;
    public AudioClip m_PointerEnterClip;
    public AudioClip m_PointerExitClip;

    /// <summary>
    /// Hides the base instance(); because of the as cast, it returns null when the registered
    /// instance is not a PHZAudioSourceMgr.
    /// </summary>
    public static new PHZAudioSourceMgr instance()
    {
        return AudioSourceMgr.instance() as PHZAudioSourceMgr;
    }


    public float playMoneyChanged()
    {
        return playOneShot(m_SystemAudio, m_MoneyChangedClip);
    }

    public float playDealCard()
    {
        return playOneShot(m_SystemAudio, m_DealCardClip);
    }

    public float playGetCard()
    {
        return playOneShot( m_SystemAudio, m_GetCardClip);
    }

    public float playOutCard()
    {
        return playOneShot( m_SystemAudio, m_OutCardClip);
    }

    public float playSortCard()
    {
        return playOneShot( m_SystemAudio, m_CardSortClip);
    }

    public float playWinMingTang()
    {
        return playOneShot(m_SystemAudio, m_WinMingTangClip);
    }

    public float playDragon()
    {
        return playOneShot(m_SystemAudio, m_DragonClip);
    }

    public float playWinNone()
    {
        return playOneShot(m_SystemAudio, m_WinNoneClip);
    }

    public float playShowWinCard()
    {
        return playOneShot(m_SystemAudio, m_ShowWinPaiClip);
    }

    public float playShowBottomCard()
    {
        return playOneShot(m_SystemAudio, m_ShowBottomClip);
    }

    public float playPointerEnter()
    {
        return playOneShot(m_SystemAudio, m_PointerEnterClip);
    }

    /// <summary>
    /// Plays the same clip as playShowWinCard.
    /// </summary>
    public float playShowHuCards()
    {
        return playOneShot(m_SystemAudio, m_ShowWinPaiClip);
    }

    public float playShowHuOnTableCards()
    {
        return playOneShot(m_SystemAudio, m_ShowWinPaiOnTableClip);
    }



    /// <summary>
    /// Description strings passed as the action argument of playAction.
    /// </summary>
    public class TActionType {
        public const string Chi = "吃";
        public const string Peng = "碰";
        public const string Bi = "比";
        public const string Ti = "提";
        public const string Pao = "跑";
        public const string Wei = "畏";
        public const string Hu = "胡";
        public const string ZiMo = "摸胡";
        public const string HuangZhuang = "黄牌";
        public const string Sao = "扫";
        public const string GuoSao = "过扫";
        public const string KaiDuo = "开舵";
        public const string SaoChuan = "扫穿";
    }


    private readonly string[] _cardSuit = new[] { "小", "大" };
    /// <summary>
    /// Index 0 is null so card numbers 1 to 10 index their words directly.
    /// </summary>
    private readonly string[] _cardNum = new[] { null, "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

    //根据约定，小牌为1-10 大牌直接+10  （1-20）
    public Task<float> playOutCard(GameBase.TSeatType seat, string regionId, GameBase.TSex sex, int cardNo)
    {
        if (cardNo > 0 && cardNo <= 20)
        {
            // cardNo 13: (13−1)/10 = 1 selects "大", and 13−10 = 3 selects "三", giving "大三". cardNo
            // 7 gives "小七", and 20 gives "大十".
            var word = $"{_cardSuit[(cardNo-1)/10]}{_cardNum[cardNo > 10 ? cardNo -10 : cardNo]}";
            return playOnPlayer(seat, sex, regionId, word);
        }
        else
        {
            // Numbers outside 1..20 play nothing and return a completed task with 0.
            return Task.FromResult(0f);
        }
    }

    public Task<float> playAction(GameBase.TSeatType seat,string regionId, GameBase.TSex sex, string action)
    {
        return playOnPlayer(seat, sex, regionId, action);
    }

    private Task<float> playOnPlayer(GameBase.TSeatType seat, GameBase.TSex sex, string region, string voiceDescription)
    {
        // The voice plays on the seat's own audio source, not on m_SystemAudio.
        var audioSrc = GetPlayerAudioSource(seat);
        var tag = AppIntegrated.VoiceResourceManager.ToSexTag(sex);
        return AppIntegrated.VoiceResourceManager.PlayAudio(audioSrc, tag, region, voiceDescription);
    }

}
