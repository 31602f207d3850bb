/*
 * Plays the voice clip and the on-table effect for a card action in a ZiPai game. Audio plays for
 * every non-history model, whether or not an effect is found. The effect prefab is looked up by
 * action in a table chosen by the model's game sign, placed under the seat's action root, and
 * destroyed after one second.
 */
using GameModel;
using Components;
using static Components.App;
using Components.Avatar;
using Components.Card;
using Components.PlayerInfo;
using Components.Portrait;
using Components.User;
using GameBase;
using GameBase.EngineImport;
using UnityEngine;
using UnityEngine.UI;

namespace Common.GameModel.View
{
    public class ZiPaiCardActionView : ModelingViewInTime<CardActionModel>
    {
        public Transform[] actionRoot;

        /// <summary>
        /// Indexed by the CardAction value; a missing or null entry means that action has no
        /// effect.
        /// </summary>
        [ArrayLabel(typeof(CardAction))]
        public OutCardEffect[] prefActionDefault;
        [ArrayLabel(typeof(CardAction))]
        public OutCardEffect[] prefActionBYZP;
        
        protected override void UpdateModel(CardActionModel model, ref float timeTaken)
        {
            // History models are skipped entirely, so replayed actions produce neither sound nor
            // effect.
            if (model.isHistory) return;
            PlayCardActionAudio(model);

            // Prefabs are chosen by model.gameSign, while GetAudioType chooses clips by the
            // app-wide AppController.GameSign.
            OutCardEffect[] prefAction = model.gameSign == "3DBYZP" ? prefActionBYZP : prefActionDefault;

            // These range checks skip the effect silently; the audio above has already played.
            if ((int)model.cardAction >= prefAction.Length)
            {
                return;
            }
            if (model.viewIdx >= actionRoot.Length)
            {
                return;
            }

            OutCardEffect pref = prefAction[(int)model.cardAction];
            Transform root = actionRoot[model.viewIdx];
            if (pref != null && root != null)
            {
                OutCardEffect effect = Instantiate(pref, Vector3.zero, Quaternion.identity);
                // With worldPositionStays false, the effect sits at its local origin under the
                // seat's root.
                effect.transform.SetParent(root, false);
                effect.PlayEffect();
                StartCoroutine(PureCoroutine.Delay(()=>
                {
                    Destroy(effect.gameObject);
                }, 1));
                // timeTaken is set only when an effect is spawned, and it matches the one-second
                // destroy delay.
                timeTaken = 1;
            }
        }

        void PlayCardActionAudio(CardActionModel model)
        {
            var regionID = model.regionID;
            var sex = model.sex;

            ScripCardType.TScripCardNo cardNo = model.cardNo;
            if (model.cardAction == CardAction.Out)
            {
                // Discarded-card actions use the card number to pick the clip; all other actions
                // use a string key.
                PHZAudioSourceMgr.instance().playOutCard((TSeatType)model.viewIdx, regionID, sex, (int)cardNo);
            }
            else
            {
                string audioType = GetAudioType(model.cardAction);
                if (audioType != null)
                {
                    PHZAudioSourceMgr.instance().playAction((TSeatType)model.viewIdx, regionID, sex, audioType);
                }   
            }
        }

        string GetAudioType(CardAction cardAction)
        {
            if (AppController.GameSign == "3DBYZP")
            {
                // Under this sign, Wei and ChouWei map to different keys.
                switch (cardAction)
                {
                    case CardAction.Chi: return "吃";
                    case CardAction.Bi: return "比";
                    case CardAction.Peng: return "碰";
                    case CardAction.Wei: return "扫";
                    case CardAction.ChouWei: return "过扫";
                    case CardAction.Pao: return "开舵";
                    case CardAction.Ti: return "扫穿";
                    default: return null;
                }
            }
            else
            {
                switch (cardAction)
                {
                    case CardAction.Chi: return "吃";
                    case CardAction.Bi: return "比";
                    case CardAction.Peng: return "碰";
                    // Outside that sign, Wei and ChouWei share one key.
                    case CardAction.Wei:
                    case CardAction.ChouWei: return "畏";
                    case CardAction.Pao: return "跑";
                    case CardAction.Ti: return "提";
                    default: return null;
                }
            }
        }
    }
}
