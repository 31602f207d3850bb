/*
 * Shows or removes a 3D dealer object at a seat in response to DDZDealerFlag models. Objects are
 * created only when first needed, one per seat index in dealerObjs, and each is placed from the
 * matching ObjectPositions transform. A delayed show waits in showDealerFlagSeq and is cancelled
 * whenever a new model arrives, so a stale model cannot spawn an object late.
 */
using Components;
using Components.PlayerInfo;
using Components.UI;
using DG.Tweening;
using GameBase;
using GameBase.EngineImport;
using UnityEngine;

namespace Common.GameModel.Flag.View {
    /// <summary>
    /// 斗地主头像处卡通地主
    /// </summary>
    public class FlagDDZ3DDealerView : FlagViewHub<FlagDDZDealerView.DDZDealerFlag> {
        [SerializeField]
        private Transform[] ObjectPositions;
        
        /// <summary>
        /// Indexed by seat, so model.index must be valid both here and in ObjectPositions.
        /// </summary>
        public GameObject[] dealerObjs=new GameObject[3];
        public GameObject dealerPrefab;
        public Transform dealerParent;


        private Sequence showDealerFlagSeq;
        protected override void UpdateModel(FlagDDZDealerView.DDZDealerFlag model, ref float timeTaken) {
            // Killing first means a model arriving during the 2-second wait cancels the earlier
            // pending show before its callback runs.
            if (showDealerFlagSeq != null) {
                showDealerFlagSeq.Kill();
                showDealerFlagSeq = null;
            }

            // Index -1 only cancels a pending show and changes nothing else.
            if (model.index == -1) {
                return;
            }
            if (!model.isDealer) {
                if (dealerObjs[model.index] != null) {
                    Destroy(dealerObjs[model.index]);
                    dealerObjs[model.index] = null;
                }
                return;
            }

            if (!model.showDealerAnimation) {
                Show3DDealerFlag(model);
                return;
            }
            
            // The animated case places the object after 2 seconds. timeTaken is left unchanged.
            showDealerFlagSeq=DOTween.Sequence()
                .AppendInterval(2f)
                .AppendCallback(() => {
                    Show3DDealerFlag(model);
                    showDealerFlagSeq = null;
                });
        }

        private void Show3DDealerFlag(FlagDDZDealerView.DDZDealerFlag model) {
            
            // Reuses an existing object, so repeated dealer models for the same seat move that
            // object instead of creating another. Position and rotation are copied in world space,
            // while scale is taken from the anchor's local scale.
            if (dealerObjs[model.index] == null) {
                dealerObjs[model.index] = Instantiate(dealerPrefab, dealerParent); 
            }
            dealerObjs[model.index].transform.position = ObjectPositions[model.index].position;
            dealerObjs[model.index].transform.rotation = ObjectPositions[model.index].rotation;
            dealerObjs[model.index].transform.localScale = ObjectPositions[model.index].localScale;
        }
    }
}
