/*
 * Plays a player's ChongGuan action for their seat and reports its effect time. The seat's effect
 * set is chosen through the seat config's view index, and the level picks a texture on the shared
 * level material. An effectOnly model plays just the desktop effect. Otherwise a coroutine moves
 * the closeup camera in if requested, binds the temporary card area to the avatar's right thumb
 * tip, shows the cards, runs the throw and desktop effects during the avatar animation, then
 * updates the money view after tMoneyChangeDelay. Replayed history actions are skipped entirely.
 */
using System.Collections;
using Common.GameModel.View;
using Components;
using Components.Avatar;
using Components.Card;
using Components.Cam;
using GameBase;
using Nornerio.Bamboo;
using UnityEngine;
using DG.Tweening;
using Components.PlayerInfo;

namespace SDH.View
{
    /// <summary>
    /// 处理冲关动画
    /// </summary>
    public class ChongGuanView : ModelingViewInTime<ChongGuanModel>
    {
        [SerializeField]
        private NewMoneyChangeView money; //记钱model
        [SerializeField]
        private PlayerSeatsConfig playerSeatsConfig;
        [SerializeField]
        private PDK.PlayerOutCardEffects[] playersEffect;
        private CardManager cardMgr => CardManager.Instance;
        [SerializeField]
        private float tMoneyChangeDelay = 0.5f;

        [SerializeField]
        private Material levelMat;  //冲关图标

        [SerializeField]
        private Texture[] levelTex; //冲关tex

        [SerializeField]
        private bool playFxAudio;   //播放冲关音效

        AvatarAnimHelper.AvatarAnimParameter animParam = new AvatarAnimHelper.AvatarAnimParameter(
            Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture.SDH_ChongGuan,
            "pdk_dashuaipai",
            "PDK_ShuaiPaiFinish"
        );

        protected override void UpdateModel(ChongGuanModel model, ref float timeTaken)
        {
            
            // For a history action nothing plays, and timeTaken keeps its incoming value.
            if (model.cardActon?.isHistory == true)
            {
                // 回放时不显示
                return;
            }
            timeTaken = RunNew(model);
        }

        private float RunNew(ChongGuanModel model)
        {
            var playerViewIndexConfig = playerSeatsConfig.GetPlayerViewIndexConfig(model.seatModel);
            // model.index is cast to TSeatType to find the view index, which selects that player's
            // effects. Only the first action effect is used.
            var effectIndex = playerViewIndexConfig.GetViewIdx((TSeatType)model.index);
            var effect = playersEffect[effectIndex].actionEffects[0];
            var time = effect.timeAll;

            if (levelMat != null)
            {
                // level must lie between 1 and levelTex.Length, and texture level - 1 is used, so
                // level 2 picks levelTex[1]. Any other level logs an error and plays nothing. The
                // check runs only when levelMat is set.
                if (model.level < 1 || model.level > levelTex.Length)
                {
                    DebugWrapper.LogErrorFormat("#ChongGuanView#SetLevelError!");
                    return 0f;
                }
                levelMat.mainTexture = levelTex[model.level - 1];
            }

            if (model.effectOnly)
            {
                // The desktop effect still runs on its own tween even though 0 is returned.
                PlayEffectItem(effect.onDestopEffect, null);
                return 0f;
            }
           
            // The coroutine is not waited on. The returned time covers only the effect, not the
            // money change that follows after the animation and tMoneyChangeDelay.
            StartCoroutine(PlayOutCardAnimation(model));

            return time;
        }

        private IEnumerator PlayOutCardAnimation(ChongGuanModel model)
        {
            var playerViewIndexConfig = playerSeatsConfig.GetPlayerViewIndexConfig(model.seatModel);
            var effectIndex = playerViewIndexConfig.GetViewIdx((TSeatType)model.index);
            var effect = playersEffect[effectIndex].actionEffects[0];
            var cardCmds = model.cardActon;
            // The inserted Temp area 0 commands are used in two parts: index 0 is marked as
            // history and applied once the avatar is ready, and index 1 is applied in
            // showCardHands.
            var showCardFromHands = cardCmds.InsertArea(new[] { new CardAreaId(CardAreaType.Temp, 0) });
            showCardFromHands[0].isHistory = true;  // 标为历史动作
            var cm = CameraManager.CurrentInstance;
            // The closeup camera for this seat is requested only for a Closeup camera type, and it
            // is disposed of once the animation finishes.
            var cam = model.cameraType == Nornerio.CoreData.StoredItem.Extends.Camera.CameraType.Closeup
                ? CameraManager.CurrentInstance.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarSlope(model.index))
                : null;
            if (cam != null)
            {
                cm.Require(cam);
            }

            System.Action showCardHands = () =>
            {
                cardMgr.UpdateModel(showCardFromHands[1]);
                System.Action onStart = null;
                if (playFxAudio) 
                {
                    onStart = SDHAudioSourceMgr.Instance.PlayChongGuanFx;
                }
                PlayEffectItem(effect.onDestopEffect, onStart);
            };

            // showCardHands is passed for both of Run's trailing callbacks, so the same card and
            // effect step runs whichever one Run invokes.
            yield return AvatarAnimHelper.Run(model.index, animParam, (avatar) =>
            {
                var avatarPlayer = avatar;
                // 把show的牌群帮到手上然后摔出去
                cardMgr.GetCardArea(CardAreaType.Temp, 0).CardRoot = avatarPlayer.poi[Components.Avatar.AvatarPoi.Interest.IndexThumbFingerTipR];
                cardMgr.UpdateModel(showCardFromHands[0]);
                PlayEffectItem(effect.throwEffect, null);
            }, showCardHands, showCardHands);

            if (cam != null)
            {
                cm.Dispose(cam);
            }

            yield return new WaitForSeconds(tMoneyChangeDelay);

            money.UpdateModel(model.moneyChange);
        }
        
        private void PlayEffectItem(PDK.EffectItem effectItem, System.Action onStart)
        {
            if (effectItem.eff == null) return;

            // Unlike BasePaiView's version, this sequence gets no id, and earlier sequences are
            // not killed first.
            DG.Tweening.DOTween.Sequence()
                .AppendInterval(effectItem.delay)
                .AppendCallback(() =>
                {
                    effectItem.eff.SetActive(true);
                    onStart?.Invoke();
                })
                .AppendInterval(effectItem.duration)
                .AppendCallback(() => effectItem.eff.SetActive(false));
        }
    }
}
