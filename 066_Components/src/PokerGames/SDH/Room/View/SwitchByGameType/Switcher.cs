/*
 * Base for components that pick objects per game type from the SwitcherConfig on the same object
 * and apply them.
 */
using System.Linq;
using Common;
using UnityEngine;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    [RequireComponent(typeof(SwitchByGameTypeView))]
    [RequireComponent(typeof(SwitcherConfig))]
    public abstract class Switcher<T>:MonoBehaviour,ISwitcher where T:Object
    {
        protected abstract void Apply(T obj);

        public void Switch(GameType gameType)
        {
            var config = GetComponent<SwitcherConfig>();

            // Null items and items with no object are skipped entirely.
            var items = config.Config.Where(c => c != null && c.Object != null);
            
            var fired = false;
            
            foreach (var item in items)
            {
                // Several items may match one type; each is applied in config order, so for plain
                // setters the last match wins.
                if (item.GameType == gameType)
                {
                    Apply(GetTFromObject(item.Object));
                    fired = true;
                }
                else if(config.UnApplyForMismatchItems)
                {
                    UnApply(GetTFromObject(item.Object));
                    fired = true;
                }
            }

            if (fired == false && config.ApplyDefaultIfNoFire)
            {
                // Runs only when no item was applied or unapplied.
                Apply(GetTFromObject(config.defaultApplyObject));
            }
        }

        private T GetTFromObject(Object obj)
        {
            // For component types, a GameObject entry yields its T component; otherwise a plain
            // cast, giving null on a type mismatch.
            if (typeof(Component).IsAssignableFrom(typeof(T)))
            {
                if (obj is GameObject go)
                {
                    return go.GetComponent<T>();
                }
            }
            return obj as T;
        }
        
        protected virtual void UnApply(T obj)
        {
        }
    }
}
