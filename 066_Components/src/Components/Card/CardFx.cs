/*
 * Keeps a serialized list of keyed effects on a card and switches them on or off by key. SetFx
 * looks up the matching entry and toggles its effect, and does nothing when no entry or effect is
 * found. RefreshAllActive and ResetAll walk every entry.
 */
using UnityEngine;
using Components.Card.Fxs;

namespace Components.Card
{
    public class CardFx : MonoBehaviour
    {
        [System.Serializable]
        public class Fx
        {
            public string key;
            public FxBase fx;
        }

        [SerializeField]
        private Fx[] fxs;

        public void SetFx(string key, bool active)
        {
            var fx = GetFx(key);
            if (fx?.fx is { } _fx) _fx.Toggle(active);
        }
        
        public void ShowFx(string key)
        {
            SetFx(key, true);
        }
        
        public void HideFx(string key)
        {
            SetFx(key, false);
        }

        /// <summary>
        /// Linear search that returns the first match, so a later entry with a duplicate key is
        /// never reached; returns null when nothing matches.
        /// </summary>
        public Fx GetFx(string key)
        {
            foreach (var fx in fxs)
            {
                if (fx.key == key)
                    return fx;
            }

            return null;
        }

        public void RefreshAllActive()
        {
            foreach (var fx in fxs)
            {
                fx.fx.RefreshIfActive();
            }
        }

        public void ResetAll()
        {
            foreach (var fx in fxs)
            {
                fx.fx.Toggle(false);
            }
        }
    }

}
