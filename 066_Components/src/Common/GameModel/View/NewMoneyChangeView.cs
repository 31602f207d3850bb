/*
 * Animates money changes using delta texts found under the player panels and total texts taken
 * from the shared PlayerViewHub. Init must run before any model so that txtDeltaList exists.
 * UpdateModel then builds one sequence whose id is this component, with four phases: an optional
 * fly from losers to winners, a count-up of each delta, a pause that removes the fly objects, and
 * a move that carries each delta onto its total while shrinking it. The sequence's OnKill restores
 * positions, writes the final totals and calls onComplete. timeTaken grows by each phase's length.
 */
using System;
using System.Collections.Generic;
using Components;
using Components.PlayerInfo;
using Components.UI;
using DG.Tweening;
using GameBase;
using GameBase.EngineImport;
using UnityEngine;
using UnityEngine.UI;

namespace Common.GameModel.View {
    /// <summary>
    /// 归一化的钱增减的动画展示
    /// </summary>
	public class NewMoneyChangeView : ModelingViewInTime<MoneyChangeModel>,IPlayerInfoSubView {
        #region 初始化依赖于人物信息的归一化
            private PlayerViewHub playerViewHub => PlayerViewHub.Instance;
            /// <summary>
            /// Reads the Text at viewPath under each of the first playerCount children of trans, so
            /// txtDeltaList[i] belongs to child i. A missing path makes Find return null and the
            /// GetComponent call throw.
            /// </summary>
            public void Init(Transform trans,int playerCount) {
                txtDeltaList = new Text[playerCount];
                for (int i = 0; i < playerCount; i++) {
                    txtDeltaList[i] = trans.GetChild(i).Find(viewPath).GetComponent<Text>();
                }
            }
        #endregion

#pragma warning disable 649

        [SerializeField]
        float tWuXingDelta = 0.5f;

        [SerializeField] Color cWuXingDeltaWin;
        [SerializeField] Color cWuXingDeltaLose;

        [SerializeField] private float tFly = 0.5f;
        [SerializeField] private float tDelay = 0.5f;

        [SerializeField] private float tAddMoney = 0.5f;
        [SerializeField] GameObject prefFly;

        [HeaderAttribute("人物信息归一化的初始化：")] 
        [SerializeField]
        private string viewPath = "txtMoneyDelta";

#pragma warning restore 649
        private Text[] txtDeltaList;
        protected override void UpdateModel(MoneyChangeModel model, ref float timeTaken) {
            var changes = model.changes;
            // Total texts come from each panel's txtWuXing and are indexed by the same seat index
            // as txtDeltaList.
            var txtMoneyList = Array.ConvertAll(playerViewHub.panels, p => p.txtWuXing);
            // Killing the previous sequence by its id fires that sequence's OnKill, which
            // finalizes the earlier totals and hides its delta texts before this run begins.
            DOTween.Kill(this);
            for (var i = 0; i < changes.Length; i++) {
                // A before value resets the total text first, so the later update starts from a
                // known number.
                if (changes[i].before.HasValue) {
                    txtMoneyList[changes[i].index].text = changes[i].before.Value.ToString();
                }
            }
            var seq = DOTween.Sequence().SetId(this);
            // Saved world positions let OnKill put each delta text back after the move-to-total
            // phase.
            var oldPos = Array.ConvertAll(txtDeltaList,txt=>txt.transform.position);
            var flyObjs = new List<GameObject>();
            timeTaken += this.PlayFlyMoney(seq,model,flyObjs);
            timeTaken += this.PlayDeltaMoney(seq,model);

            // The pause lasts tDelay minus tWuXingDelta, which is 0 with the defaults of 0.5 each.
            seq.AppendInterval(tDelay -  tWuXingDelta);
            seq.AppendCallback(() => {
                flyObjs.ForEach(Destroy);
                flyObjs.Clear();
            });
            // Mirrors the appended pause. With defaults, fly 0.5 + delta 0.5 + pause 0 + add 0.5
            // adds 1.5 when there are winners and losers, and 1.0 otherwise.
            timeTaken += tDelay - tWuXingDelta;
            timeTaken += this.PlayeAddMoney(seq,model,txtMoneyList);
            // Runs on normal completion and on an early kill, so fly objects are destroyed and
            // totals reach their final values either way.
            seq.OnKill(() => {
                flyObjs.ForEach(Destroy);
                flyObjs.Clear();
                for (int i = 0; i < changes.Length; i++) {
                    var idx = changes[i].index;
                    txtDeltaList[idx].transform.position = oldPos[idx];
                    txtDeltaList[idx].gameObject.SetActive(false);
                    // A set after value overwrites the total. Otherwise the delta is added to
                    // whatever the text currently holds.
                    if (changes[i].after.HasValue) {
                        txtMoneyList[idx].text = changes[i].after.Value.ToString();    
                    }
                    else {
                        txtMoneyList[idx].AddNumber(changes[i].delta);    
                    }
                }
                if (model.onComplete != null) {
                    model.onComplete();
                }
            });
        }

        float PlayDeltaMoney(Sequence seq, MoneyChangeModel model) {
            var changes = model.changes;
            seq.AppendInterval(tWuXingDelta);
            for (var i = 0; i < changes.Length; i++) {
                long money = changes[i].delta;
                var idx = changes[i].index;
                Text txtDelta = txtDeltaList[idx];
                // Zero gets the lose color here, although DeltaText still shows it as +0.
                txtDelta.color = money > 0 ? cWuXingDeltaWin : cWuXingDeltaLose;
               
                // Each delta text is shown and reset to full scale only when its count tween
                // starts, which undoes the shrink from the previous run.
                seq.Join(DOTween.To(f => { txtDelta.text = DeltaText((long)f); }, 0, money, tWuXingDelta)
                    .OnStart(()=>{
                        txtDelta.transform.localScale=Vector3.one;
                        txtDelta.gameObject.SetActive(true);
                    }))
                    ;
            }
            // The returned duration lets UpdateModel add this phase to timeTaken.
            return tWuXingDelta;
        }

        float PlayFlyMoney(Sequence seq,MoneyChangeModel model, List<GameObject>  flyObjs) {
            var changes = model.changes;
            //飞帽子
            var losers = Array.FindAll(changes, (change) => change.delta < 0);
            var winers = Array.FindAll(changes, (change) => change.delta > 0);
            // When every change has the same sign or is zero, no fly phase is added and 0 is
            // returned.
            if (losers.Length != 0 && winers.Length != 0) {
                if (model.onStartFlyHeart != null) {
                    // The callback is queued on the sequence, so it fires when playback reaches
                    // this point rather than while the sequence is being built.
                    seq.AppendCallback(()=>{
                        model.onStartFlyHeart();
                    });    
                }
                seq.AppendInterval(tFly);
                for (int i = 0; i < winers.Length; i++) {
                    for (int j = 0; j < losers.Length; j++) {
                        // One fly per winner and loser pair: 1 winner and 3 losers create 3
                        // objects, all heading to the winner's delta text.
                        var fromPos = txtDeltaList[losers[j].index].transform.position;
                        var toPos = txtDeltaList[winers[i].index].transform.position;
                        // Fly objects are parented under the player view hub, kept hidden until
                        // their move starts, and tracked in flyObjs so the pause callback or
                        // OnKill can destroy them.
                        var fly = Instantiate(prefFly, playerViewHub.transform, false);
                        fly.SetActive(false);
                        fly.transform.position = fromPos;
                        flyObjs.Add(fly);
                        seq.Join(fly.transform.DOMove(toPos, tFly).OnStart(() => {
                            fly.SetActive(true);
                        }));
                    }
                }
                
                return tFly;
            }
            return 0;
        }
        float PlayeAddMoney(Sequence seq,MoneyChangeModel model, Text[] txtMoneyList) {
            var changes = model.changes;
            seq.AppendInterval(tAddMoney);
            foreach (var c in changes) {
                var txtDelta = txtDeltaList[c.index];
                var txtTarget = txtMoneyList[c.index];
                // Moves each delta text onto its seat's total text while scaling it to 0. OnKill
                // later restores its position, but its scale is restored only when the next count
                // phase starts.
                seq.Join(txtDelta.transform.DOMove(txtTarget.transform.position, tAddMoney))
                    .Join(txtDelta.transform.DOScale(0, tAddMoney));
            }
            return tAddMoney;
        }
        /// <summary>
        /// Non-negative values get a plus sign, for example +0 or +50.
        /// </summary>
        string DeltaText(long m) {
            return m >= 0 ? "+" + m : m.ToString();
        }
    }
}
