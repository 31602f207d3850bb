/*
 * Typed base for Unity syncers: the entity must be a UnityView whose component is T, or an
 * exception is thrown, before data goes to the typed Sync and PostSync.
 */
using System;
using Nornerio.ClojureTool;
using UnityEngine;

namespace Nornerio.UI.Unity
{
    public abstract class AUISyncer<T> : IUISyncer where T : MonoBehaviour
    {
        public abstract string SupportType { get; }
        void IUISyncer.Sync(object data, IUIEntity ui)
        {
            var viewTyped = EnsureTyped(ui);
            // The game object's active state follows the data's active field, defaulting to true,
            // before the subclass sync runs.
            viewTyped.gameObject.SetActive(ClojureObjectConverter.Get(data, UIField.Active).CastBool(true));
            Sync(data, viewTyped);
        }
        void IUISyncer.PostSync(object data, IUIEntity ui) => PostSync(data, EnsureTyped(ui));
        private static T EnsureTyped(IUIEntity ui) 
        {
            if (ui is not UnityView uiImpl) throw new Exception($"Expected UnityView but {ui}");
            if (uiImpl.Comp is not T compTyped) throw new Exception($"Expected {typeof(T)} but {uiImpl.Comp}");
            return compTyped;
        }
        public abstract void Sync(object data, T ui);
        protected virtual void PostSync(object data, T ui) {}
        
    }
}
