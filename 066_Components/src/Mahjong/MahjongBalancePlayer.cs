/*
 * Fills one player's row of the end-of-round balance view from a MahjongRoomCharacter. UpdateInfo
 * sets the win label and the dealer and pao flags, then starts three independent animations. The
 * first is the round score. The second is the chip change, which in turn animates the player's
 * money total when the change is nonzero. The third is either an experience gain or a level-up
 * effect. Money animations switch a money sound on for winners and off again in their completion
 * callbacks. Subclasses may override how the score and chip change are taken from the character.
 */
using System.Collections;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong
{
    public class MahjongBalancePlayer : MonoBehaviour
    {
        public string normalWinName = "胡";
        public string zimoWinName = "自摸";

        [SerializeField] protected MahjongPlayerInfo _playerInfo;
        [SerializeField] protected DigitSprite _score;
        [SerializeField] protected DigitSprite _changeMoney;

        [SerializeField] protected Text _winName; // 胡 or 自摸

        [SerializeField] protected GameObject _paoFlag;
        [SerializeField] protected GameObject _levelUpFx;

        [SerializeField] protected NumberColor _positiveColor;
        [SerializeField] protected NumberColor _negativeColor;
        [SerializeField] protected NumberColor _highlightColor;

        [SerializeField] protected AudioSource _audioSrc;


        /// <summary>
        /// Set by UpdateInfo and kept for later reads; null until the first call.
        /// </summary>
        public MahjongRoomCharacter Chr { get; private set; }

        protected virtual void Start()
        {
            // Resets the row before any UpdateInfo: the win label is hidden with the normal-win
            // text, the pao flag is off and both numbers are 0.
            _winName.text = normalWinName;
            _winName.gameObject.SetActive(false);
            _paoFlag.SetActive(false);
            _score.Value = 0;
            _changeMoney.Value = 0;
            _paoFlag.SetActive(false);
        }

        public virtual void UpdateInfo(MahjongRoomCharacter chr)
        {
            Chr = chr;

            if (_playerInfo != null)
            {
                _playerInfo.UpdateInfo(Chr);
            }

            // Only winners change the label; IsZimo picks the zimoWinName text instead of
            // normalWinName.
            if (Chr.isWinner)
            {
                _winName.gameObject.SetActive(true);
                _winName.text = Chr.IsZimo ? zimoWinName : normalWinName;
            }

            _playerInfo.ToggleDealerFlag(chr.isDealer);

            if (Chr.IsPao)
            {
                // The pao flag appears one frame later, through ShowPaoFxCo.
                StartCoroutine(ShowPaoFxCo());
            }

            UpdateGameScore(Chr);

            UpdateMoneyChange(Chr, Chr.isWinner);

            UpdateExpAndGrade(Chr);
        }


        protected void UpdateGameScore(MahjongRoomCharacter chr)
        {
            var score = GetGameScore(chr);
            // Positive scores use the highlight color, while zero and negative scores use the
            // negative color. The animation lasts 0.5 seconds and has no completion callback.
            Utils.PlayNumberAnimation(_score, (long) score, score > 0 ? _highlightColor : _negativeColor, null, 0.5f);
        }

        /// <summary>
        /// 番数（赢的数量）
        /// </summary>
        protected virtual int GetGameScore(MahjongRoomCharacter chr)
        {
            return chr.totalScore;
        }


        /// <summary>
        /// 籌碼
        /// </summary>
        protected void UpdateMoneyChange(MahjongRoomCharacter chr, bool isWinner)
        {
            // For winners, the money sound is switched on before the animation and off in its
            // callback, so it plays while the number runs.
            if (isWinner)
            {
                MahjongAudioSourceManager.Instance.ToggleMoneyChangeSfx(_audioSrc, true);
            }

            var moneyChange = GetMoneyChange(chr);
            Utils.PlayNumberAnimation(_changeMoney, moneyChange, moneyChange > 0 ? _positiveColor : _negativeColor,
                () =>
                {
                    if (isWinner)
                    {
                        MahjongAudioSourceManager.Instance.ToggleMoneyChangeSfx(_audioSrc, false);
                    }

                    // The money total is touched only when chips actually changed; a zero change
                    // leaves the displayed money as it is.
                    if (moneyChange != 0)
                    {
                        UpdatePlayerMoney(chr);
                    }
                }, 0.5f);
        }

        protected virtual long GetMoneyChange(MahjongRoomCharacter chr)
        {
            return chr.m_WonChip;
        }

        protected void UpdateExpAndGrade(MahjongRoomCharacter chr)
        {
            // Experience gain takes precedence: the level-up effect runs only when no experience
            // gain is reported.
            if (TGrade.IsGainExperience(chr.m_Grade, chr.m_UpgradeInfo))
            {
                StartCoroutine(ShowAddExpFxCo(chr.m_Grade, chr.m_UpgradeInfo));
            }
            else if (TGrade.IsUpdateGrade(chr.m_Grade, chr.m_UpgradeInfo))
            {
                StartCoroutine(ShowLevelUpFxCo(chr.m_UpgradeInfo));
            }
        }

        protected IEnumerator ShowAddExpFxCo(TGrade oldGrade, TGrade newGrade)
        {
            yield return new WaitForSeconds(1f);

            AudioSourceMgr.instance().playAddExp();

            yield return _playerInfo.PlayGradeExpAnimation(oldGrade, newGrade);
        }

        protected IEnumerator ShowLevelUpFxCo(TGrade newGrade)
        {
            // Both grade effects start 1 second after UpdateInfo. The level-up object then stays
            // on for 1.867 seconds before the grade is updated.
            yield return new WaitForSeconds(1f);
            AudioSourceMgr.instance().playUpgrade();
            _levelUpFx.SetActive(true);
            yield return new WaitForSeconds(1.867f);
            _levelUpFx.SetActive(false);
            _playerInfo.UpdateGrade(newGrade);
        }

        protected IEnumerator ShowPaoFxCo()
        {
            yield return null;
            _paoFlag.SetActive(true);
        }

        protected void UpdatePlayerMoney(MahjongRoomCharacter chr)
        {
            // The new total is the displayed money plus m_WonChip, read directly from the
            // character rather than through GetMoneyChange. For example, 1000 shown and 250 won
            // animates to 1250.
            var newMoney = _playerInfo.textMoney.Value + chr.m_WonChip;
            if (chr.isWinner)
            {
                // The sound is switched on again here and switched off when this second animation
                // finishes.
                MahjongAudioSourceManager.Instance.ToggleMoneyChangeSfx(_audioSrc, true);
            }

            Utils.PlayNumberAnimation(_playerInfo.textMoney, newMoney, null,
                () => { MahjongAudioSourceManager.Instance.ToggleMoneyChangeSfx(_audioSrc, false); }, 0.5f);
        }
    }
}
