/*
 * Plays tile bubbles for TileBubbleModel messages. Each model is resolved to a bubble by wind and
 * id, and that bubble's effect runs as a coroutine started on this view. A reset model instead
 * stops the effect of every bound bubble. Bubbles are grouped per wind in _winds, indexed by the
 * wind's numeric value, and AutoBindBubbles fills that array from children of __playerInfosRoot
 * named after each wind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Components;
using GameBase;
using UnityEngine;

namespace Mahjong.Model.View
{
    public class TileBubblesView : ModelingViewInTime<TileBubbleModel>
    {
        [SerializeField, ArrayLabel(typeof(WindDirection))]
        private WindBubbles[] _winds;

        [Header("自动绑定"), SerializeField]
        private Transform __playerInfosRoot;

        private UI.TileBubble FindBubble(WindDirection wind, string id)
        {
            // Winds outside 0 to 3 have no slot in _winds and yield null, which UpdateModelCo logs
            // instead of playing anything.
            if (wind >= (WindDirection)4 || wind < 0)
            {
                return null;
            }
            return _winds[(int)wind].FindById(id);
        }

        protected override void UpdateModel(TileBubbleModel model, ref float timeTaken)
        {
            if (model.isReset)
            {
                Reset();
                return;
            }
            // The coroutine is started without waiting for it, so timeTaken keeps whatever the
            // caller passed.
            StartCoroutine(UpdateModelCo(model));
        }

        private void Reset()
        {
            foreach (var wind in _winds)
            {
                foreach (var b in wind.bubbles)
                {
                    b.ActionEfx.Stop();
                }
            }
        }

        public IEnumerator UpdateModelCo(TileBubbleModel model)
        {
            var bubble = FindBubble(model.wind, model.id);
            if(bubble == null)
            {
                PrettyLog.Log("Couldn't find bubble '{0}' on wind '{1}'", model.id, model.wind);
            }
            else
            {
                yield return bubble.PlayCo(model.tileCodes, model.spriteKey, model.onComplete);
            }
        }

        [Cheers.ClickMe]
        void AutoBindBubbles()
        {
            // Rebuilds all four slots and replaces any earlier binding; each wind's root must
            // exist under __playerInfosRoot with the wind's name.
            _winds = new WindBubbles[4];
            for (var i = 0; i < _winds.Length; ++i)
            {
                var windName = ((WindDirection)i).ToString();
                var windRoot = __playerInfosRoot.Find(windName);
                _winds[i] = new WindBubbles
                {
                    bubbles = windRoot.GetComponentsInAllChildren<UI.TileBubble>()
                };
                foreach (var x in _winds[i].bubbles)
                {
                    // Bubbles with no id take their object name minus "pz_", e.g. "pz_peng"
                    // becomes "peng".
                    if (string.IsNullOrEmpty(x.id))
                    {
                        x.id = x.name.Replace("pz_", "");
                    }
                }
            }
        }
    }

    [Serializable]
    public class WindBubbles
    {
        public UI.TileBubble[] bubbles;
        public UI.TileBubble FindById(string id)
        {
            // Compares ids case-insensitively and returns the first match, or null when none
            // matches.
            return bubbles.FirstOrDefault(b => b.id.ToLower() == id.ToLower());
        }
    }
}
