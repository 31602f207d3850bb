/*
 * Plays game sound effects through the inherited system AudioSource and per-seat voice lines
 * through VoiceResourceManager. The effect methods pass one clip to playOneShot and return its
 * result wherever a float is declared. The voice methods map a seat to its player AudioSource and
 * pass sex, region and a DialectManager text key, then either return the resulting task or discard
 * it.
 */
using ChinesePokerAI;
using Components;
using Components.Card;
using GameBase;
using System.Threading.Tasks;
using UnityEngine;
using AppIntegrated;

/// <summary>
/// 音效管理
/// </summary>
public class PDKAudioSourceMgr : AudioSourceMgr
{
	[Header("出牌相关")]
	public AudioClip m_DealCardClip;                        //发牌
	public AudioClip[] m_PlayingCardsClips;                 //轮到玩家
	public AudioClip m_BaoPaiClip;                          //包牌
	public AudioClip m_CardSortClip;                        //换牌
	public AudioClip m_AddMoneyClip;                        //啊欧~加油  加钱

	[Header("牌局音效")]
	public AudioClip m_SpringEffectClip;                     //春天音效
	public AudioClip m_ChipsMovingClip;                      //结算时筹码移动的音效
	public AudioClip m_BombClip;                             //炸弹音效
	public AudioClip m_AirPlaneClip;                         //飞机音效
	public AudioClip m_LightningClip;                        //闪电音效
	public AudioClip m_MoneyChangedClip;                     //金币变化音效
	public AudioClip m_WonClip;                              //赢了音效
	public AudioClip m_LoseClip;                             //输了音效

	public static PDKAudioSourceMgr instance()
	{
		// The as cast gives null when the shared instance is not this subclass.
		return AudioSourceMgr.instance () as PDKAudioSourceMgr;
	}

	//包牌
	public float playBaoPai(){
		return playOneShot (m_SystemAudio, m_BaoPaiClip);
	}

	//啊欧加油  加钱
	public float playBombAddMoney(){
		return playOneShot (m_SystemAudio, m_AddMoneyClip);
	}

	//换牌
	public float playCardSort()
	{
		return playOneShot (m_SystemAudio, m_CardSortClip);
	}

	//筹码飞起
	public float playBalanceChipsMoving()
	{
		return playOneShot (m_SystemAudio, m_ChipsMovingClip);
	}

	//金币变化
	public float playMoneyChanged(){
		return playOneShot (m_SystemAudio, m_MoneyChangedClip);
	}

	//发牌
	public void playDealCard()
	{
		playOneShot (m_SystemAudio, m_DealCardClip);
	}
	//停止发牌
	public void stopPlayDealCard()
	{
		m_SystemAudio.Stop ();
	}

	/// <summary>
	/// The signature fits a deal-finished callback; the method only stops the system source.
	/// </summary>
	public void onDealCardFinish(CardListObject cards, CardListObject newCards, ICardsLayout layout)
	{
		stopPlayDealCard ();
	}

    //轮到玩家  playingCards
    public float playThrowingCards(TSeatType st, int cardCount)
	{
		int id = 0;

		// Picks a clip by how many cards were played: 1 card uses slot 0, 2 to 5 cards use slot 1,
		// and more than 5 use slot 2. This means m_PlayingCardsClips needs three entries.
		if (cardCount > 5) {
			id = 2;
		}
		else if (cardCount > 1) {
			id = 1;
		}

		return playOneShot(m_SystemAudio, m_PlayingCardsClips[id]);
	}

    public float playWonLose(bool isWon)
    {
        // Only a win plays a clip; a loss plays nothing and returns 0.
        if(isWon){
            return playOneShot(m_SystemAudio, m_WonClip);
        }else{
            return 0f;
        }
    }



    /// <summary>
    /// 播放春天音效
    /// </summary>	     
    public float playSpringEffect()
	{
		return playOneShot (m_SystemAudio, m_SpringEffectClip);
	}

    private Task<float> playOnPlayer(TSeatType st, TSex sex, string regionID, string description)
    {
        // The seat chooses which player's AudioSource speaks; the task completes with the value
        // PlayAudio reports.
        return VoiceResourceManager.PlayAudio(GetPlayerAudioSource(st), VoiceResourceManager.ToSexTag(sex), regionID, description);
    }

    public Task<float> playRemainCardCountSpeaking(TSeatType st, TSex sx, string regionID)
	{
		return playOnPlayer (st, sx, regionID, DialectManager.AudioName.BaoPian);
	}

    /// <summary>
    /// 播放牌型特效  炸弹\飞机
    /// </summary>
    /// <param name="comb">Comb.</param>
    public float playCardsCombEffect(TSeatType st, TCardCombination comb)
	{
		var length = 0.0f;
		// Only a bomb and the two listed airplane combinations play a clip; any other combination
		// returns 0.
		switch (comb) {
		case TCardCombination.cbBomb:
			length = playOneShot (m_SystemAudio, m_BombClip);
			break;
		case TCardCombination.cbTriples:
		case TCardCombination.cbTriplesOfWing:
			length = playOneShot (m_SystemAudio, m_AirPlaneClip);
			break;
		default:
			break;
		}

		return length;
	}

	/// <summary>
	/// 播放炸弹特效
	/// </summary>
	public void playCardsBombEffect(TSeatType st)
	{
		playOneShot (m_SystemAudio, m_BombClip);
	}

	/// <summary>
	/// 播放飞机牌型特效
	/// </summary>
	public void playCardsTriplesEffect(TSeatType st)
	{
		playOneShot (m_SystemAudio, m_AirPlaneClip);
	}
 
	/// <summary>
	/// 播放闪电特效
	/// </summary>
	public void playLightningEffect(TSeatType st)
	{
		playOneShot (m_SystemAudio, m_LightningClip);
	}

	/// <summary>
	/// Plays the win sound.
	/// </summary>
	/// <param name="sex">Sex.</param>
	public void playWinSound(TSeatType st, TSex sex, string regionID)
	{
		// The returned task is discarded, so callers get no completion value.
		playOnPlayer (st, sex, regionID, DialectManager.AudioName.Win);
	}

    /// <summary>
    /// 玩家包牌
    /// </summary>
    /// <param name="sex">Sex.</param>
    public void playBaoPaiSound(TSeatType st, TSex sex, string regionID)
    {
		playOnPlayer (st, sex, regionID, DialectManager.AudioName.BaoPai);
    }

    /// <summary>
    /// 打牌
    /// </summary>	   
    public void playOutCardSound(TSeatType st, TSex sex, string regionID, TCardCombination cardType, TCardNo keyCardNo)
    {
        string descript = DialectManager.CardTypeToDescription(cardType, keyCardNo);
        // An empty description means CardTypeToDescription has no phrase for this combination, so
        // nothing is spoken.
        if(string.IsNullOrEmpty(descript))
        {
            return;
        }
		playOnPlayer (st, sex, regionID, descript);
    }
}
