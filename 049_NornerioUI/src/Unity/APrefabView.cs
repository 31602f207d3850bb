/*
 * Base for prefab view components: each may carry an ID and a disposable released when the
 * component is destroyed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace Nornerio.UI.Unity
{
    public abstract class APrefabView : MonoBehaviour
    {
        public object ID { get; set; }
        internal IDisposable DisposeOnDestroy;

        [ExcludeFromCodeCoverage]
        protected virtual void OnDestroy() 
        { 
            DisposeOnDestroy?.Dispose();
        }
    }
}
