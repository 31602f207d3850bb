/*
 * Animates per-seat score changes with a DOTween sequence, then writes the final scores to the
 * player panels. The sequence shows signed delta texts and can fly particles from each losing seat
 * to each winning seat. Delta texts count up from zero, and after a pause they scale out. The
 * sequence has this view as its id, so a new model first kills the previous sequence. Its OnKill
 * handler hides the delta texts, adds each delta to the score text shown on the panel, and fires
 * onComplete. The delta texts come from Init, and the panels from PlayerViewHub.Instance.
 */
using DG.Tweening;
using GameBase;
using UnityEngine;
using UnityEngine.UI;
using Components;
using Components.Avatar;
using Components.PlayerInfo;
using Components.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.GameModel.View
{
    public class ScoreChangeView : ModelingViewInTime<ScoreChangeView.Model>, IPlayerInfoSubView
    {
        [Serializable]
        public class Model
        {
            [Serializable]
            public struct Change
            {
                public int index;
                public long delta;

                public Change(int index, long delta)
                {
                    this.index = index;
                    this.delta = delta;
                }
            }

            /// <summary>
            /// Each change names a seat index, which must be valid for both the delta texts and the
            /// hub's panels, and a signed score delta.
            /// </summary>
            public Change[] changes;
            /// <summary>
            /// 开始显示 score += delta 时执行
            /// </summary>
            public Action onStart;
            /// <summary>
            /// 显示 score += delta 结束时执行，但此时 score 的值可能还没到位（动画中）
            /// </summary>
            public Action onEnd;
            /// <summary>
            /// 飞行动画开始时
            /// </summary>
            public Action onStartFlyScore;
            /// <summary>
            /// 在 onEnd 后，onComplete 在执行结束中最后执行
            /// </summary>
            public Action onComplete;
        }

        [SerializeField]
        float tScoreFadeInDelta = 0.5f;
        [SerializeField]
        float tScoreDelta = 0.5f;
        [SerializeField]
        float tScoreFadeOutDelta = 0.5f;
        [SerializeField]
        float tFly = .5f;

        [SerializeField]
        private AudioClip audioClip;

        [SerializeField]
        private Color cScoreDeltaWin;
        [SerializeField]
        private Color cScoreDeltaLose;

        [SerializeField]
        private GameObject flyPrefab;
        [SerializeField]
        private AudioClip flyAudioClip;

        [Header("人物信息归一化的初始化：")]
        [SerializeField]
        private string viewPath = "txtScoreDelta";

        /// <summary>
        /// Filled by Init with one FlagView per seat; it must be set before the first UpdateModel.
        /// </summary>
        FlagView[] _txtDeltaList;

        PlayerViewHub playerViewHub => PlayerViewHub.Instance;
        public void Init(Transform trans, int playerCount)
        {
            _txtDeltaList = new FlagView[playerCount];
            for (int i = 0; i < playerCount; i++)
            {

                _txtDeltaList[i] = trans.GetChild(i).Find(viewPath).GetComponent<FlagView>();

            }
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            var changes = model.changes;
            var scoreFlagViews = Array.ConvertAll(playerViewHub.panels, p => p.playerScore);
            // Killing the previous sequence runs its OnKill, so its final scores are written
            // before the new animation reads the score texts.
            DOTween.Kill(this);
            var seq = DOTween.Sequence();
            seq.SetId(this);
            // Only the fade-in and hold times are added to timeTaken; the fade-out runs past the
            // reported time.
            timeTaken += PlayDeltaScore(seq, model);
            // DOTween also kills a sequence once it completes under default auto-kill, so this
            // handler normally runs at the end of the animation.
            seq.OnKill(() =>
            {
                for(int i=0;i<changes.Length;i++)
                {
                    int idx = changes[i].index;
                    _txtDeltaList[idx].gameObject.SetActive(false);

                    // Parses the score currently shown and adds the delta. For example, "120" with
                    // delta -30 shows 90. If the text does not parse, the score is taken as 0, so
                    // the delta itself is shown.
                    long.TryParse(scoreFlagViews[idx].txtInfo.text, out var score);
                    playerViewHub.panels[idx].ShowScore(score + changes[i].delta);
                }
                model.onComplete?.Invoke();
            });
        }

        float PlayDeltaScore(Sequence seq, Model model)
        {
            var changes = model.changes;
            // Zero deltas fall into neither group, so they never take part in fly particles.
            Model.Change[] subChanges = Array.FindAll<Model.Change>(changes, d => d.delta < 0);
            Model.Change[] addChanges = Array.FindAll<Model.Change>(changes, d => d.delta > 0);
            seq.AppendCallback(() =>
            {
                model.onStart?.Invoke();
                App.audioPlayer.PlayOneShot(audioClip);
                for (int i = 0; i < changes.Length; i++)
                {
                    long delta = changes[i].delta;
                    int idx = changes[i].index;
                    FlagView txtDelta = _txtDeltaList[idx];
                    txtDelta.txtInfo.color = delta > 0 ? cScoreDeltaWin : cScoreDeltaLose;
                    txtDelta.txtInfo.text = DeltaText(delta);
                    txtDelta.transform.localScale = Vector3.one;
                    txtDelta.gameObject.SetActive(true);
                }
            });
            seq.AppendInterval(tScoreFadeInDelta);
            List<GameObject> flyObjs = new List<GameObject>();
            // Particles fly only when there is at least one loser and at least one winner.
            if (subChanges.Length > 0 && addChanges.Length > 0)
            {
                if (model.onStartFlyScore != null)
                {
                    seq.AppendCallback(() =>
                    {
                        model.onStartFlyScore();
                    });
                }

                // This clip plays as soon as the sequence is built, not through a sequence
                // callback.
                App.audioPlayer.PlayOneShot(flyAudioClip);
                // 飞行粒子特效
                for (int i=0; i<addChanges.Length; ++i)
                {
                    for (int j=0; j<subChanges.Length; ++j)
                    {
                        var subPos = _txtDeltaList[subChanges[j].index].transform.position;
                        var addPos = _txtDeltaList[addChanges[i].index].transform.position;
                        var fly = UnityEngine.Object.Instantiate(flyPrefab, playerViewHub.transform, false);
                        // Particles stay hidden until their move tween starts.
                        fly.SetActive(false);
                        fly.transform.position = subPos;
                        flyObjs.Add(fly);
                        seq.Join(fly.transform.DOMove(addPos, tFly).OnStart(() =>
                        {
                            fly.SetActive(true);
                        }));
                    }
                }
            }
            for (int i = 0; i < changes.Length; i++)
            {
                var delta = changes[i].delta;
                int idx = changes[i].index;
                FlagView txtDelta = _txtDeltaList[idx];
                txtDelta.txtInfo.color = delta > 0 ? cScoreDeltaWin : cScoreDeltaLose;
                // Counts from 0 to delta, so a delta of -30 shows "+0", "-1", and so on down to
                // "-30".
                seq.Join(DOTween.To(f =>
                {
                    txtDelta.txtInfo.text = DeltaText((long)f);
                }, 0, delta, tScoreFadeInDelta).OnStart(() =>
                {
                    txtDelta.transform.localScale = Vector3.one;
                    txtDelta.gameObject.SetActive(true);
                }));
            }
            seq.AppendInterval(tScoreDelta);
            seq.AppendCallback(() =>
            {
                // Particles are destroyed when the hold ends, right before onEnd.
                flyObjs.ForEach(MonoBehaviour.Destroy);
                model.onEnd?.Invoke();
            });
            for (int i = 0; i < changes.Length; i++)
            {
                FlagView txtDelta = _txtDeltaList[changes[i].index];
                seq.Join(txtDelta.transform.DOScale(0, tScoreFadeOutDelta));
            }
            // With the default values this returns 0.5 + 0.5 = 1.0 seconds.
            return tScoreFadeInDelta + tScoreDelta;
        }

        private string DeltaText(long m)
        {
            // Zero is shown as "+0". Colour uses the lose colour for zero, because only a delta
            // above zero gets the win colour.
            if (m >= 0)
                return "+" + m;
            return m.ToString();
        }
    }
}
