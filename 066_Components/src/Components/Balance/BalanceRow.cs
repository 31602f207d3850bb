/*
 * Drives one player's row on the balance screen. It fills the player info and animates the score
 * or money change as a ticking number, with a money sound for winners. Any IExtension components
 * on the same object run their own tweens alongside it. At the end it refreshes the info with the
 * settled values. SetInfo expects its context to be an MJPlayerBalance, and it starts the
 * animation itself.
 */
using Components.PlayerInfo;
using Components.UI.VersusScreen;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Balance
{
    public class BalanceRow : MonoBehaviour
    {
        /// <summary>
        /// Implemented by extra components on the row's GameObject. Each one gets the same info and
        /// context, and its PlayChanges tween is joined to run alongside the number animation.
        /// </summary>
        public interface IExtension : IComponent
        {
            void SetInfo(PlayerInfoViewModel playerInfo, object context);
            Tween PlayChanges(PlayerInfoChangesModel changes, bool isWinner, object context);
        }

        [SerializeField] VersusInfo _info;
        [SerializeField] DigitSprite _numMoneyChange;
        [SerializeField] GameObject _numMoneyIcon;
        [SerializeField] Color _selfBgColor;
        [SerializeField] Color _otherBgColor;



        AudioSource _asrc;
        /// <summary>
        /// Lazily reuses an existing AudioSource or adds one. An added source is routed to the
        /// manager's system mixer when the manager exists.
        /// </summary>
        AudioSource audioSource
        {
            get
            {
                if (_asrc == null)
                {
                    _asrc = GetComponent<AudioSource>();
                }
                if (_asrc == null)
                {
                    _asrc = gameObject.AddComponent<AudioSource>();
                    if (AudioSourceMgr.instance() != null)
                    {
                        _asrc.outputAudioMixerGroup = AudioSourceMgr.instance().systemMixer;
                    }
                }
                return _asrc;
            }
        }

        IEnumerable<IExtension> extensions { get => GetComponents<IExtension>(); }

        public void SetInfo(PlayerInfoViewModel playerInfo, object context)
        {
            _info.UpdateModel(playerInfo);

            extensions.ForEach(ext => ext.SetInfo(playerInfo, context));

            var b = context as Mahjong.Balance.MJPlayerBalance;
            PlayChanges(b.changes, b.info.IsBattle, b.isWinner, context, b.totalScore, playerInfo.Money);
        }

        public Tween PlayChanges(PlayerInfoChangesModel changes, bool isBattle, bool isWinner, object context, int singleFans, long totalFans)
        {
            if (_numMoneyIcon != null)
                _numMoneyIcon.SetActive(!isBattle);
            // In battle mode the row shows the round score instead of the money change. Zero and
            // values below it take the negative colour.
            long change = isBattle ? singleFans : changes.moneyChange;
            var animResult = UIUtility.PlayNumberAnimationByTicks(_numMoneyChange, change, change > 0 ? UIUtility.PositiveColor : UIUtility.NegativeColor, () =>
            {
                if (isWinner)
                    ToggleMoneyChangeSfx(false);
            });

            var tween = DOTween.Sequence()
                .Append(animResult.tween.OnStart(() =>
                {
                    if (isWinner)
                        ToggleMoneyChangeSfx(true);
                }));

            extensions.ForEach(ext => tween.Join(ext.PlayChanges(changes, isWinner, context)));
            // Battle rows rewrite the shared changes object, so the final info refresh shows the
            // total with no further change. Extensions have already received this object before
            // the rewrite.
            if (isBattle)
            {
                changes.oldMoney = totalFans;
                changes.moneyChange = 0;
            }

            tween.AppendCallback(() =>
            {
                animResult.duration += _info.UpdateModel(changes);
            });

            return tween;
        }

        private void ToggleMoneyChangeSfx(bool isOn)
        {
            // Unity's overloaded null check stops sound callbacks that fire after the row is
            // destroyed.
            if (this == null || gameObject == null) return;
            if (AudioSourceMgr.instance() == null) return;
            AudioSourceMgr.instance().ToggleMoneyChangeSfx(audioSource, isOn);
        }
    }
}
