/*
 * Lets a view load a resource asynchronously, apply it, and release it later. RuntimeResourceView
 * holds two callbacks: one cancels a load still in flight, the other releases what was last
 * applied. Both run when the view is destroyed. UpdateRuntimeResource cancels any earlier load and
 * awaits the new one. On success it swaps the previous resource's cleanup for the new one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Nornerio.UI.Unity
{
    public class RuntimeResourceView: APrefabView
    {
        public Action CancelResourceLoading;
        public Action DisposeLoadedResource;
        
        /// <summary>
        /// Cancels first so that an unfinished load is dropped, then releases the resource that is
        /// already applied.
        /// </summary>
        internal void Dispose()
        {
            CancelResourceLoading?.Invoke();
            DisposeLoadedResource?.Invoke();
        }

        [ExcludeFromCodeCoverage]
        protected override void OnDestroy()
        {
            Dispose();
            base.OnDestroy();
        }
    }

    public static class RuntimeResource
    {
        public static async Task<bool> UpdateRuntimeResource(
            this RuntimeResourceView ui,
            LoadResource load,
            ProcessResource process)
        {
            Action disposeRun = null;
            
            // A newer call supersedes an earlier one that is still awaiting; the earlier call then
            // finds its token cancelled.
            ui.CancelResourceLoading?.Invoke();
            
            var source = new CancellationTokenSource();
            ui.CancelResourceLoading = source.Cancel;
            var token = source.Token;
            var (runtimeObj, disposeRes) = await load(token);
            source.Dispose();
            
            // If the load was cancelled while awaiting, by a later call or by Dispose, the fresh
            // resource is released at once. False is then returned without touching the view.
            if (token.IsCancellationRequested)
            {
                disposeRes?.Invoke();
                return false;
            }

            ui.CancelResourceLoading = null;

            try
            {
                disposeRun = process(runtimeObj);
            }
            finally
            {
                // This runs even if process throws, so the previous resource is still released.
                // The new one will still be released later, with disposeRun left null.
                ui.DisposeLoadedResource?.Invoke();
                ui.DisposeLoadedResource = () =>
                {
                    disposeRun?.Invoke();
                    disposeRes?.Invoke();
                };
            }

            return true;
        }
    }
}
