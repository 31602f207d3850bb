/*
 * Plays one bubble effect through an ActionFx on the same object. PlayCo passes tile codes or a
 * sprite key to the effect, depending on its type. It then either plays the effect once and waits,
 * or toggles it, and finally calls onComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Mahjong.UI
{
    public class TileBubble : MonoBehaviour
    {
        public string id;
        public enum PlayType
        {
            Once,
            Toggle,
        }

        public PlayType playType;
        /// <summary>
        /// Cached in Awake; ActionEfx and PlayCo fetch it again if it is still missing.
        /// </summary>
        ActionFx fx;
        private void Awake()
        {
            fx = GetComponent<ActionFx>();
            if (fx == null)
            {
                PrettyLog.Error("TileBubble节点上必须挂一个ActionFx或其子类的脚本");
            }
        }

        public ActionFx ActionEfx
        {
            get
            {
                if (fx == null)
                    fx = GetComponent<ActionFx>();
                return fx;
            }
        }

        public void Play(int[] tileCodes, string spriteKey, Action onComplete)
        {
            StartCoroutine(PlayCo(tileCodes, spriteKey, onComplete));
        }

        public IEnumerator PlayCo(int[] tileCodes, string spriteKey, Action onComplete = null)
        {
            if (fx == null)
            {
                fx = this.GetComponent<ActionFx>();
            }
            if (fx == null)
            {
                PrettyLog.Error("No ActionFX attached to {0}", name);
                // Without an effect the coroutine ends early, and onComplete is never called.
                yield break;
            }

            var ht = new Hashtable();

            // An effect matching both types would get both keys; an effect of neither type gets an
            // empty table.
            if (fx is ActionTileFx actionTileFx)
            {
                ht["tileCodes"] = tileCodes;
            }

            if (fx is ActionSpriteFx actionSpriteFx)
            {
                ht["spriteKey"] = spriteKey;
            }

            fx.Init(ht);
            if (playType == PlayType.Once)
            {
                yield return fx.PlayOnceCo();
            }
            else
            {
                // Toggle is not awaited, so in Toggle mode onComplete runs at once.
                fx.Toggle();
            }

            if (onComplete != null)
            {
                onComplete.Invoke();
            }
        }
    }
}
