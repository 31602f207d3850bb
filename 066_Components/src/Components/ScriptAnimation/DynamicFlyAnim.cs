/*
 * Spawns one flying object per source and destination pair, moves them together on a DOTween
 * sequence and destroys them when that sequence ends or is killed. CreateEffect builds the pairs
 * by linking each player whose score or money went down to each player whose score or money went
 * up. UpdateModel cancels this component's earlier run before starting Fly and reports the total
 * duration back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Components.ScriptAnimation
{
    public class DynamicFlyAnim : ModelingViewInTime<DynamicFlyAnim.Effect>
    {
        [Serializable]
        public class FlyPath
        {
            public Transform scr;
            public Transform dest;
        }

        [Serializable]
        public class Effect
        {
            public FlyPath[] flyPaths;
        }

        [Serializable]
        public class Config
        {
            public float tFlyDelay;
            public float tFly;
            public float tDestroyDelay;
            public GameObject prefabFly;
            public Vector3Curve flyOffset;
            public Vector3    flyOffsetScale;
            public AudioClip  audio;
            public float      tAudioDelay;
        }

        public Config cfg;

        protected override void UpdateModel(Effect model, ref float timeTaken)
        {
            DOTween.Kill(this, false);
            Fly(cfg, model).SetId(this);
            // The reported duration is the plain sum of the three config times, e.g. 0.2 + 0.5 +
            // 0.3 = 1.0 s, and does not look at the per-path animations.
            timeTaken = cfg.tFlyDelay + cfg.tFly + cfg.tDestroyDelay;
        }

        public static Sequence Fly(Config cfg, Effect model)
        {
            // The audio sequence runs on its own with no id, so killing the returned sequence or
            // this component's tweens does not stop it.
            if (cfg.audio)
                DOTween.Sequence().PrependInterval(cfg.tAudioDelay)
                       .AppendCallback(() => App.audioPlayer.PlayOneShot(cfg.audio));

            var s = DOTween.Sequence()
                           .AppendInterval(cfg.tFlyDelay)
                           .AppendCallback(() => { })
                           .AppendInterval(cfg.tFly);
            var toDestroy = new List<GameObject>();
            foreach (var p in model.flyPaths)
            {
                var go = Instantiate(cfg.prefabFly, p.scr, false);
                toDestroy.Add(go);
                // Join places each path animation at the start of the tFly interval, so all
                // objects start moving together after tFlyDelay.
                s.Join(DynamicCureAnim.CreateAbsoluteAnim(go.transform, p.dest,
                    cfg.flyOffset, cfg.flyOffsetScale, cfg.tFly));
            }

            // onKill runs both on normal completion and on an early kill, so the spawned objects
            // go away with the sequence either way.
            s.AppendCallback(() => { })
             .AppendInterval(cfg.tDestroyDelay)
             .onKill = () => toDestroy.ForEach(Destroy);

            return s;
        }

        public static Effect CreateEffect
        (
            IEnumerable<PerspectiveBalance.PlayerBalanceSecondModel> models,
            Func<int, Transform> idxConverter
        )
        {
            // Models with a zero change are neither loser nor winner; 2 losers and 3 winners give
            // 6 paths, and no losers or no winners give an empty array.
            var loser = models.Where(m => m.isScore
                                              ? m.playerInfoChangesModel.scoreChange < 0
                                              : m.playerInfoChangesModel.moneyChange < 0);
            var winner = models.Where(m => m.isScore
                                               ? m.playerInfoChangesModel.scoreChange > 0
                                               : m.playerInfoChangesModel.moneyChange > 0);
            var list = new List<FlyPath>();
            foreach (var l in loser)
                foreach (var w in winner)
                {
                    var p = new FlyPath {scr = idxConverter((int) l.seat), dest = idxConverter((int) w.seat)};
                    list.Add(p);
                }

            return new Effect {flyPaths = list.ToArray()};
        }
    }
}
