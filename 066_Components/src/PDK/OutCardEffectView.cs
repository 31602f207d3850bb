/*
 * Plays a player's card-out action as an awaitable task. For game history, the inline scene, or a
 * seat with no configured group for the action and scene, CardManager just moves the cards and the
 * task waits for the move time it returns. Otherwise an avatar animation is chosen by scene, and
 * the group's effects play at the start, at the throw and on landing. On the way the cards pass
 * through temporary area 0, which is attached to the avatar's right thumb tip. OutCardEffectModel
 * builds the card commands, and three serializable classes at the end hold per-action effect
 * timings and objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Components.Avatar;
using Components.Card;
using Components.GameAction;
using GameBase;
using Nornerio.Bamboo;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect;
using PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer;
using Nornerio.UI;
using UnityEngine;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;
using System.Threading.Tasks;
using System.Linq;
using ChinesePokerAI;

namespace PDK {

    public class OutCardEffectView : GameActionModelingView<OutCardEffectModel> 
    {
        /// <summary>
        /// Indexed by (int)viewSeat, so it needs an entry for every seat value that can arrive.
        /// </summary>
        [ArrayLabel("玩家0", "玩家1", "玩家2", "玩家3")]
        public PlayerGameActions[] playersGameActionConfig;

        /// <summary>
        /// Avatar animation parameters chosen by GetAvatarAnimParameter. The two shuai-pai entries
        /// share the gesture and finish event and differ only in their second argument.
        /// </summary>
        private AvatarAnimHelper.AvatarAnimParameter shuaiPaiParam = new AvatarAnimHelper.AvatarAnimParameter(AvatarGesture.PingJu_TianMen, "pdk_shuaipai", "PDK_ShuaiPaiFinish");
        private AvatarAnimHelper.AvatarAnimParameter daShuaiPaiParam = new AvatarAnimHelper.AvatarAnimParameter(AvatarGesture.PingJu_TianMen, "pdk_dashuaipai", "PDK_ShuaiPaiFinish");
        private AvatarAnimHelper.AvatarAnimParameter duiPaiParam = new AvatarAnimHelper.AvatarAnimParameter(AvatarGesture.PingJu_TianMen, "diupai", "Win_DiuPaiFinish");

        public override Task UpdateView(GameActionModel<OutCardEffectModel> model) {

            // An inactive view completes at once, because coroutines cannot be started on it.
            if (!isActiveAndEnabled) {
                return Task.CompletedTask;
            }
            return Handle (model.Scene, model.Action, model.Data);
        }

        private async Task Handle(StoredGameActionScene scene, StoredGameAction action, OutCardEffectModel model) {

            // Recorded or inline plays skip the avatar and effects, and the task lasts exactly the
            // move time that CardManager reports.
            if (model.isInGameHistroy || model.gameActionScene == StoredGameActionScene.PdkInline) {
                var moveTime = cardManager.UpdateModel(model.GetCardCmds());
                await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(moveTime));
            } else {
                // The first group matching both action and scene is used; any later duplicates are
                // ignored.
                var group = playersGameActionConfig [(int)model.viewSeat].Groups.FirstOrDefault (i => i.action == action && i.scene == scene);
                if (group == null) {
                    var moveTime = cardManager.UpdateModel(model.GetCardCmds());
                    await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(moveTime));
                    return; // Null 也算成功
                } else {
                    // The coroutine is not awaited; the task lasts group.timeAll instead, so that
                    // value must cover the whole animation.
                    StartCoroutine (PlayOutCardAnimation (model, group));
                    await ExtYieldObjectAwaiter.GetAwaiter (new WaitForSeconds (group.timeAll));
                }
            }
        }


        private CardManager cardManager => CardManager.Instance;

        private System.Collections.IEnumerator PlayOutCardAnimation(OutCardEffectModel model,  GameActionGroup effect)
        {
            var move = model.GetCardCmds();
            // The first command set is marked as history and applied at the throw; the second is
            // applied on landing and again in the final callback.
            var showCardFromHands = move.InsertArea (new CardAreaId(CardAreaType.Temp, 0));
            showCardFromHands [0].isHistory = true;
            var cam = Components.Cam.CameraManager.CurrentInstance;

            AvatarAnimHelper.AvatarAnimParameter animParameter = GetAvatarAnimParameter(model.gameActionScene);
            model.onStartAction?.Invoke ();
            // Group-level effects start immediately, before the avatar animation runs.
            effect.effects.ForEach (eff => PlayEffectItem (eff, model));
            yield return AvatarAnimHelper.Run (
                (int)model.viewSeat,
                animParameter, avatar => {
                    // Temporary area 0 is reparented to the avatar's right thumb tip, so the
                    // thrown cards follow the hand.
                    cardManager.GetCardArea (CardAreaType.Temp, 0).CardRoot = avatar.poi [AvatarPoi.Interest.IndexThumbFingerTipR];
                    cardManager.UpdateModel (showCardFromHands [0]);
                    PlayEffectItem (effect.whenThrow, model);
                }, () => {
                    cardManager.UpdateModel (showCardFromHands [1]);
                    PlayEffectItem (effect.whenOnDesktop, model);
                }, () => {
                    cardManager.UpdateModel (showCardFromHands [1]);
                });
        }

        private AvatarAnimHelper.AvatarAnimParameter GetAvatarAnimParameter(StoredGameActionScene scene)
        {
            switch (scene)
            {
                // Any scene not listed uses the da-shuai-pai animation.
                case StoredGameActionScene.PdkOtherMoPai: return shuaiPaiParam;
                case StoredGameActionScene.PdkOtherDianPai:
                case StoredGameActionScene.PdkOtherGz:
                case StoredGameActionScene.PdkOtherTz:
                    return duiPaiParam;
                default: return daShuaiPaiParam;
            }
        }

        private void PlayEffectItem(UnityEngine.Object effectObj, OutCardEffectModel model)
        {
            // Objects with no IActionPlayer for this model type are skipped.
            effectObj.ParseComponent<IActionPlayer<OutCardEffectModel>>()?.Play (model);
        }
    }

    [Serializable]
    [EventQueueMessage("", "game", Channel = "game.pdk")]
    public class OutCardEffectModel
    {


        public TSeatType viewSeat;
        public int cardsInfo;
        public TCardNo[] cardNos; 
        public object[] cardCtxs;
        public bool isBombExploded;
        public bool isInGameHistroy;
        public Action onStartAction;

        public StoredGameActionScene gameActionScene;

        /// <summary>
        /// Live plays use ShuaiPai, while history or inline plays use Out. Both move cardNos from
        /// the seat's hand area to its out area with cardsInfo and cardCtxs, and onStartAction
        /// becomes the commands' onStart.
        /// </summary>
        public CardCmds GetCardCmds () {
            var cardAction = CardAction.Out;
            if (gameActionScene != StoredGameActionScene.PdkInline && !isInGameHistroy) {
                cardAction = CardAction.ShuaiPai;
            }
            return new CardCmds (new CardMove (CardAreaType.Hand, (int)viewSeat, cardNos, cardAction, CardAreaType.Out, (int)viewSeat, cardsInfo, cardCtxs), isInGameHistroy){ 
                onStart = onStartAction
            };
        }
    }

    public class PlayerOutCardEffects : MonoBehaviour
    {
        [ArrayLabel(typeof(ActionType))]
        public ActionEffect[] actionEffects;
    }

    [Serializable]
    public class ActionEffect
    {
        public EffectItem throwEffect;
        public EffectItem onDestopEffect;
        public float effectsMgrDelay;
        public float timeAll;
    }

    [Serializable]
    public class EffectItem
    {
        public float delay;
        public float duration;
        public GameObject eff;

    }
}
