/*
 * Extends a room player seat with mahjong markers: a dealer flag, a consecutive-dealer flag with a
 * count, and a named list of action effects. Effects are looked up by name and then held on,
 * switched off, or played once with a completion callback. UpdateInfo records the seated
 * character, and PlayerOut clears it together with both flags and every effect.
 */
using System;
using System.Collections;
using System.Linq;
using Common;
using GameBase;
using PDK15;
using UnityEngine;

namespace Mahjong
{
    /// <summary>
    /// Pairs a lookup name with an effect, configured per seat.
    /// </summary>
    [Serializable]
    public class ActionFxInfo
    {
        public string name;
        public ActionFx fx;
    }

    public class MahjongPlayerInfo : RoomPlayerInfoSprite
    {
        [SerializeField] protected GameObject _dealerFlag;
        [SerializeField] protected ActionFxInfo[] actionFXs;
        [SerializeField] protected ContinuouslyDealerFlag _continuouslyDealerFlag;

        public TCharacterBase Character { get; protected set; }

        public void ToggleDealerFlag(bool isDealer)
        {
            // While the consecutive-dealer flag is visible, it replaces the plain dealer flag,
            // which is then hidden whatever isDealer says. The consecutive flag should therefore
            // be set before this call, as PlayerOut does.
            if (_continuouslyDealerFlag != null && _continuouslyDealerFlag.gameObject.activeSelf)
            {
                if (_dealerFlag != null)
                {
                    _dealerFlag.SetActive(false);
                }
            }
            else if (_dealerFlag != null)
            {
                _dealerFlag.SetActive(isDealer);
            }
        }

        public void TogglerContinuouslyDealerFlag(bool isDealer, int count = 0)
        {
            if (_continuouslyDealerFlag == null)
            {
                return;
            }

            // The count is applied only when the flag is turned on; turning it off leaves the last
            // count in place.
            _continuouslyDealerFlag.gameObject.SetActive(isDealer);
            if (isDealer)
            {
                _continuouslyDealerFlag.SetDealerCount(count);
            }
        }

        public void StopAllActionFXs()
        {
            foreach (var fxInfo in actionFXs)
            {
                fxInfo.fx.Stop();
            }
        }

        public ActionFx FindActionFx(string name)
        {
            if (actionFXs == null)
            {
                return null;
            }

            // Names match ignoring case and the first entry wins. No match, or a null array, gives
            // null.
            var fxInfo = actionFXs.FirstOrDefault(a => a.name.Equals(name, StringComparison.OrdinalIgnoreCase));

            return fxInfo?.fx;
        }

        protected IEnumerator PlayActionFxOnceCo(string name, Action onComplete)
        {
            var fx = FindActionFx(name);

            if (fx == null)
            {
                DebugWrapper.LogErrorFormat("找不到ActionFx '{0}'，请检查{1}({2})节点下的actionFXs配置",
                    name, gameObject.name, GetType());
                // A missing effect is logged and costs one frame, and onComplete still runs, so a
                // caller waiting on it is not left waiting.
                yield return null;
            }
            else
            {
                // Ends at once if the effect is already on, as ActionFx.PlayOnceCo does.
                yield return fx.PlayOnceCo();
            }

            onComplete?.Invoke();
        }

        protected void ToggleActionFx(string name, bool isOn)
        {
            var fx = FindActionFx(name);

            if (fx == null)
            {
                DebugWrapper.LogErrorFormat("找不到ActionFx '{0}'，请检查{1}({2})节点下的actionFXs配置",
                    name, gameObject.name, GetType());
                return;
            }

            if (isOn)
            {
                fx.Play();
            }
            else
            {
                fx.Stop();
            }
        }

        public void PlayActionFxOnce(string name, Action onComplete)
        {
            StartCoroutine(PlayActionFxOnceCo(name, onComplete));
        }

        public void PlayActionFx(string name)
        {
            ToggleActionFx(name, true);
        }

        public void StopActionFx(string name)
        {
            ToggleActionFx(name, false);
        }

        public override void UpdateInfo(TCharacterBase playerInfo)
        {
            base.UpdateInfo(playerInfo);
            Character = playerInfo;
        }

        public override void PlayerOut()
        {
            base.PlayerOut();

            // Clearing the consecutive flag before the dealer flag lets ToggleDealerFlag actually
            // hide the plain flag.
            Character = null;
            TogglerContinuouslyDealerFlag(false, 0);
            ToggleDealerFlag(false);
            StopAllActionFXs();
        }
    }
}
