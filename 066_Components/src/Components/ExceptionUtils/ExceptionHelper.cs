/*
 * Extension methods that run a delegate and catch any exception it throws. Instead of letting the
 * exception propagate, they turn it into a log entry, a callback, a fallback value or a retry
 * prompt. The synchronous and task-returning overloads follow the same pattern. The retry overload
 * is built on the async overload that takes an error handler, and ShowRetryView shows a yes/no
 * confirmation box that reruns the whole call.
 */
using System;
using System.Threading.Tasks;
using UnityEngine.Events;

namespace Components.ExceptionUtils
{
    public static class ExceptionHelper
    { 
        public static void SafeInvoke(this Action handler, Action<Exception> onError = null)
        {
            try
            {
                handler();
            }
            catch (Exception ex)
            {
                // The exception is logged before onError runs, so it is recorded even if the
                // callback throws; an exception thrown by onError itself is not caught here.
                DebugWrapper.LogException(ex);
                
                if(onError != null)
                    onError(ex);
            }
        }
        
        public static T SafeInvoke<T>(this Func<T> handler, T defaultValue)
        {
            try
            {
                return handler();
            }
            catch (Exception ex)
            {
                DebugWrapper.LogException(ex);
                
                return defaultValue;
            }
        }
        
        public static T SafeInvoke<T>(this Func<T> handler, Func<Exception,T> onError = null)
        {
            try
            {
                return handler();
            }
            catch (Exception ex)
            {
                // Unlike the other overloads, this one logs only when no onError is given; a
                // supplied handler takes over both logging and the returned value.
                if (onError == null)
                {
                    DebugWrapper.LogException(ex);
                    return default(T);
                }

                return onError(ex);
            }
        }
        
        public static async Task SafeInvokeAsync(this Func<Task> handler, Action<Exception> onError = null)
        {
            try
            {
                await handler();
            }
            catch (Exception ex)
            {
                DebugWrapper.LogException(ex);
                
                onError?.Invoke(ex);
            }
        }
        
        public static async Task<T> SafeInvokeAsync<T>(this Func<Task<T>> handler, Func<Exception,Task<T>> onError = null)
        {
            try
            {
                return await handler();
            }
            catch (Exception ex)
            {
                DebugWrapper.LogException(ex);
                
               // With no handler the task completes with default(T), e.g. null for a reference
               // type or 0 for int.
               return onError==null?default:await onError(ex);
            }
        }
        
        public static async Task<T> SafeInvokeAsync<T>(this Func<Task<T>> handler, String defaultMsgWhenRetry)
        {
            return await handler.SafeInvokeAsync(e =>
            {
                // The retry callback starts a fresh call of this same overload, so each new
                // failure can prompt again; its Task is discarded because an Action cannot await
                // it, and the current call has already completed with default(T).
                ShowRetryView(e.Message??defaultMsgWhenRetry,()=>handler.SafeInvokeAsync(defaultMsgWhenRetry));
                return Task.FromResult<T>(default);
            });
        }
        
        public static void ShowRetryView(String retryMsg, Action retry)
        {
            // The callback ignores its second argument and calls retry only when the first one is
            // true.
            ConfirmationBox.ShowMessage(retryMsg,(isYes,o)=>
            {
                if(isYes)
                    retry();
            },ConfirmationBoxButtons.YesNo,"重试","取消");
        }
    }
    
    
}
