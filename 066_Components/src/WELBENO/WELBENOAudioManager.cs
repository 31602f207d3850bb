/*
 * Plays the sound effects and character voices of a card game on top of PokerAudioManager. System
 * effects go through playOneShot on m_SystemAudio, while spoken lines are chosen as voice keys or
 * clips and handed to playOnPlayer for a seat. PlayOutCards picks a voice from the number and kind
 * of cards played, then always adds the card-play effect. Question and answer bubbles look up an
 * index in fixed string tables and return the Task<float> from playOnPlayer, or a finished task
 * holding defaultDuration when the index is out of range.
 */
using Common;
using DG.Tweening;
using GameBase;
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace WELBENO
{
/// <summary>
/// 仙游抠三音效管理器
/// </summary>
public class WELBENOAudioManager : PokerAudioManager<WELBENOAudioManager>
{
    [Header("系统音效")]
    [SerializeField]
    private AudioClip showDunClip;
    [SerializeField]
    private AudioClip flyHeartClip;
    [SerializeField]
    private AudioClip bombClip;
    [SerializeField]
    private AudioClip getPointClip;
    [SerializeField]
    private AudioClip winClip;
    [SerializeField]
    private AudioClip LoseClip;
    [SerializeField]
    private AudioClip winSmileMan;
    [SerializeField]
    private AudioClip winSmileWoman;
    [SerializeField]
    private AudioClip liangPaiClip;
    [SerializeField]
    private AudioClip resultBoardClip;

    /// <summary>
    /// 翻墩
    /// </summary>
    public void playShowDun()
    {
        playOneShot(m_SystemAudio, showDunClip);
    }
    /// <summary>
    /// 转心
    /// </summary>
    public void playFlyHeart()
    {
        playOneShot(m_SystemAudio, flyHeartClip);
    }
    /// <summary>
    /// 出牌
    /// </summary>
    /// <param name="cardCount"></param>
    public void playOutCard(int cardCount)
    {
        // One card, or zero, uses the first out-card clip; 2 or 3 cards use the second; 4 or more
        // use the bomb clip.
        AudioClip clip = _outCardsClips[0];
        if (cardCount > 1 && cardCount < 4)
        {
            clip = _outCardsClips[1];
        }
        else if(cardCount >= 4)
        {
            clip = bombClip;
        }
        playOneShot(m_SystemAudio, clip);
    }
    /// <summary>
    /// 收分
    /// </summary>
    public void playGetPoint()
    {
        playOneShot(m_SystemAudio, getPointClip);
    }
    public void playWin()
    {
        playOneShot(m_SystemAudio, winClip);
    }
    public void playLose()
    {
        playOneShot(m_SystemAudio, LoseClip);
    }
    public void playnResultBoard()
    {
        playOneShot(m_SystemAudio, resultBoardClip);
    }
    public void PlayLiangPai()
    {
        playOneShot(m_SystemAudio, liangPaiClip);
    }


    public void PlayOutCards(GameBase.TSeatType seat, ChinesePokerAI.TCardNo[] cards)
    {
        var count = cards.Length;
        string voice = "";
        if (count == 1)
        {
            if (cards[0] == ChinesePokerAI.TCardNo.crBlackJoker)
            {
                voice = "小王";
            }
            else if (cards[0] == ChinesePokerAI.TCardNo.crRedJoker)
            {
                voice = "大王";
            }
        }
        else if (count == 2)
        {
            // The pair voice is skipped only when both cards are the black joker; any other two
            // cards, even unequal ones, get it.
            if (cards[0] != cards[1] || cards[0] != ChinesePokerAI.TCardNo.crBlackJoker)
            {
                voice = "一对";
            }
        }
        else if (count == 3)
        {
            if (cards.All(c => c == ChinesePokerAI.TCardNo.crBlackJoker))
            {
                voice = "三个王";
            }
            else
            {
                voice = "3个";
            }
        }
        else if (count == 4 || count == 5)
        {
            // Four or five cards all numbered 53 or above get their own voice; every other set of
            // that size gets the bomb voice.
            if (cards.All(c => (int)c >= 53))
            {
                voice = "四个王";
            }
            else
            {
                voice = "炸";
            }
        }
        else if (count == 6)
        {
            voice = "围子";

        }
        else if (count >= 7)
        {
            // Seven or more cards speak the count minus six, so 8 cards give a key that starts
            // with 2.
            voice = (count - 6).ToString() + "墩";
        }

        // Counts that set no voice, such as a single non-joker card or zero cards, play only the
        // out-card effect below.
        if (!string.IsNullOrEmpty(voice))
        {
            playOnPlayer(seat, voice);
        }

        playOutCard(count);
    }


    public void PlayPass(GameBase.TSeatType seat)
    {
        string voice = "不要";
        playOnPlayer(seat, voice);
    }
    public void PlayBaoPai(GameBase.TSeatType seat)
    {
        playOnPlayer(seat, "报牌");
    }

    public void PlayBaoPaiCount(GameBase.TSeatType seat, int count)
    {
        // Counts are clamped into 1 to 11 before the key is built, so 0 speaks as 1 and 15 as 11.
        var voice = (Mathf.Clamp(count, 1, 11)).ToString() + "张";
        playOnPlayer(seat, voice);
    }
    public void PlayLiangPai(GameBase.TSeatType seat, WELBENO.Comm.ShowHandCardType type)
    {
        string voice = "";
        if (type == WELBENO.Comm.ShowHandCardType.request)
        {
            voice = "摊牌吗";
        }
        else if (type == WELBENO.Comm.ShowHandCardType.accept)
        {
            voice = "同意摊牌";
        }
        else if (type == WELBENO.Comm.ShowHandCardType.deny)
        {
            voice = "不摊";
        }
        // Any other ShowHandCardType value leaves the key empty and plays nothing.
        if (voice != "")
        {
            playOnPlayer(seat, voice);
        }
    }

    public void PlayLiangPai(GameBase.TSeatType seat)
    {
        playOnPlayer(seat, "摊牌");
    }
    /// <summary>
    /// Indexed by the question number given to PlayPopQuestion, so changing the order changes which
    /// voice each number plays; answerVoiceDescription works the same way for answers.
    /// </summary>
    private static readonly string[] questionVoiceDescription = new string[]
    {
                  "我出", "你出", "下分", "你有几张2", "你有几张王", "你的单张多吗","你的对子多吗","你的三张多吗","别出","你要什么牌",
    };
    private static readonly string[] answerVoiceDescription = new string[]
    {
                    "没有","1个", "2个","3个","4个","5个","6个","好的","不行","一般","很多"
    };
    public Task<float> PlayPopQuestion(GameBase.TSeatType seat, int question, float defaultDuration)
    {
        // An out-of-range index logs an error and returns a completed task with defaultDuration,
        // so callers waiting for a duration still get one.
        if (question < 0 || question >= questionVoiceDescription.Length)
        {
            PrettyLog.Error("Unknown Question Type:" + question, Array.Empty<object>());
            return Task.FromResult<float>(defaultDuration);
        }
        var voice = questionVoiceDescription[question];
        return playOnPlayer(seat, voice);

    }


    public Task<float> PlayPopAnswer(GameBase.TSeatType seat, int answer, float defaultDuration)
    {
        if (answer < 0 || answer >= answerVoiceDescription.Length)
        {
            PrettyLog.Error("Unknown Question Type:" + answer, Array.Empty<object>());
            return Task.FromResult<float>(defaultDuration);
        }
        var voice = answerVoiceDescription[answer];
        return playOnPlayer(seat, voice);
    }


    /// <summary>
    /// 赢家集体笑
    /// </summary>
    /// <param name="seat"></param>
    public void playWinSmile(GameBase.TSeatType seat)
    {
        // The seat's voice settings decide which laugh plays: the male clip for a male voice, the
        // female clip for any other.
        var voice = GetVoice(seat);
        playOnPlayer(seat, voice.sex == GameBase.TSex.sxMale ? winSmileMan : winSmileWoman);
    }

}
}
