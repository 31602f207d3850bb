/*
 * Animates money changes per seat. Each delta text counts from 0 to its delta, pauses, then moves
 * onto the seat's total text while shrinking, and the delta is added to that total when its
 * sequence is killed. All per-seat sequences run side by side inside masterSeq, which replaces any
 * earlier one. When there are both winners and losers, one fly object travels from each loser to
 * each winner. The model's callbacks fire when the fly objects are created and when masterSeq is
 * killed.
 */
using System;
using System.Linq;
using Components;
using Components.PlayerInfo;
using Components.UI;
using DG.Tweening;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Common.GameModel.View {
    /// <summary>
    /// 钱增减的动画展示
    /// </summary>
	public class MoneyChangeView : ModelingViewInTime<MoneyChangeModel> {
#pragma warning disable 649

        [SerializeField]
        Color cMoneyWin = Color.red;

        [SerializeField]
        Color cMoneyLose = Color.blue;

        [SerializeField]
        float tMoneyGroup = 0.5f;

        [SerializeField]
        float tMoneyAddDelay = 0.5f;

        [SerializeField]
        float tMoneyAdd = 0.5f;

        [HeaderAttribute("目标值")]
        [SerializeField]
        Text[] txtMoney;

        [HeaderAttribute("变量")]
        [SerializeField]
        Text[] txtMoneyDelta;

        [HeaderAttribute("飞特效")]
        [SerializeField]
        bool flyToTarget;

        [SerializeField]
        GameObject prefFly;

        [SerializeField]
        float tFlyDelay = 0.2f;

        [SerializeField]
        float tFly = 0.5f;

#pragma warning restore 649

        /// <summary>
        /// Holds the running combined sequence so the next model can kill it before building a new
        /// one.
        /// </summary>
        Sequence masterSeq;

        void Awake() {
        }

        protected override void UpdateModel(MoneyChangeModel model, ref float timeTaken) {
            var changes=model.changes;
            if (masterSeq != null) {
                masterSeq.Kill();
                masterSeq = null;
            }
            masterSeq = DOTween.Sequence();
            foreach (var change in changes) {
                long money = change.delta;
                Text txtTarget = txtMoney[change.index];
                var txtDelta = txtMoneyDelta[change.index];
                // Stops earlier tweens on this delta text's transform before its color, scale and
                // visibility are reset.
                txtDelta.transform.DOKill();
                // A zero delta counts as a win for the color.
                txtDelta.color = money >= 0 ? cMoneyWin : cMoneyLose;
                txtDelta.transform.localScale = Vector3.one;
                txtDelta.gameObject.SetActive(true);
                var pos = txtDelta.transform.position;
                var loopSeq = DOTween.Sequence()
                    .SetId(txtDelta.transform)
                    .Append(DOTween.To(f => { txtDelta.text = DeltaText((long)f); }, 0, money, tMoneyGroup).OnKill(() => {
                        txtDelta.text = DeltaText(money);
                    }))
                    .AppendInterval(tMoneyAddDelay)
                    .Append(txtDelta.transform.DOMove(txtTarget.transform.position, tMoneyAdd))
                    .Join(txtDelta.transform.DOScale(0, tMoneyAdd))
                    .OnKill(() => {
                        AddMoney(txtTarget, money);
                        txtDelta.transform.position = pos;
                    });
                masterSeq.Join(loopSeq);
            }
            // Changes with a zero delta are neither losers nor winners.
            var losers = Array.FindAll(changes, (change) => change.delta < 0);
            var winers = Array.FindAll(changes, (change) => change.delta > 0);
            //飞帽子
            var fromWho = flyToTarget ? txtMoney : txtMoneyDelta;
            // One fly per winner and loser pair: 2 winners and 3 losers create 6 objects, each
            // starting at a loser's delta text.
            if (losers.Length != 0 && winers.Length != 0) {
                for (int i = 0; i < winers.Length; i++) {
                    for (int j = 0; j < losers.Length; j++) {
                        var fly = Instantiate(prefFly);
                        var flyTransform = fly.transform;
                        flyTransform.SetParent(transform,false);
                        flyTransform.position = txtMoneyDelta[losers[j].index].transform.position;
                        // Each fly is its own tween outside masterSeq, so killing masterSeq does
                        // not stop it. The fly activates when its delayed move starts and is
                        // destroyed when the tween is killed, which happens at completion.
                        flyTransform.DOMove(fromWho[winers[i].index].transform.position, tFly).SetDelay(tFlyDelay)
                            .OnStart(() => {
                            fly.SetActive(true);
                        }).OnKill(() => {
                            Destroy(fly);
                        });
                    }
                }

                // Fires as soon as the fly tweens are created, before tFlyDelay has passed.
                if (model.onStartFlyHeart != null) {
                    model.onStartFlyHeart();
                }
            }
            // onComplete runs when masterSeq completes or is killed, including when a newer model
            // replaces it.
            masterSeq.OnKill(() => {
                if (model.onComplete != null) {
                    model.onComplete();
                }
            });
        }

        /// <summary>
        /// Treats empty or null text as 0 and otherwise parses it as a long; for example, 1200 with
        /// delta -300 becomes 900. Text that is not a plain integer makes long.Parse throw.
        /// </summary>
        public static void AddMoney(Text txtTarget, long delta) {
            var moneyStr = txtTarget.text;
            var money = string.IsNullOrEmpty(moneyStr) ? 0 : long.Parse(moneyStr);
            txtTarget.text = (money + delta).ToString();
        }

        /// <summary>
        /// Adds the same amount to every seat's total text.
        /// </summary>
        public void ChangeAll(long money) {
            for (int i = 0; i < txtMoney.Length; i++) {
                var txt = txtMoney[i];
                AddMoney(txt, money);
            }
        }

        /// <summary>
        /// Zero and positive values get a plus sign: 0 gives +0 and 50 gives +50. Negative values
        /// keep their own minus sign.
        /// </summary>
        string DeltaText(long m) {
            return m >= 0 ? "+" + m : m.ToString();
        }

    }
}
