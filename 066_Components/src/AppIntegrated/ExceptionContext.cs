/*
 * Supplies the Clojure system with exception helpers: a conversion to user-facing text, a
 * network-error test, and an exception effect that logs. LogCljException merges the ex-info data
 * of the inner and outer exceptions and logs them with that data. It skips events whose reason is
 * :invalid-event and exceptions already handled as external ones. In the editor it also prints the
 * exception with prn to the error log.
 */
using System;
using clojure.lang;
using Components;
using Components.ExceptionTrack;
using Nornerio.ClojureTool;
using Components.DataCenter;
using Debug = UnityEngine.Debug;

namespace AppIntegrated
{
    public static class ExceptionContext
    {
        public static object BuildContext()
            => Clj.Map(
                Clj.Keyword("f-exception->user-msg"), Clj.Fn((FFunc<object, object>) (obj =>
                    obj is Exception e ? ExceptionFormatter.ToUserFriendlyString(e, true) : null
                )),
                Clj.Keyword("f-network-exception?"), Clj.Fn((FFunc<object,object>) (obj =>
                    obj is Exception e ? ExceptionFormatter.IsNetworkError(e) : false
                )),
                Clj.Keyword("effect-fns"), Clj.Map(
                    Clj.Keyword("exception"), Clj.Fn((FFunc<object,object,object>) ((_, exp) =>
                    {
                        if(exp is Exception e) LogCljException(e);
                        return null;
                    }))
                )
            );

        private static readonly System.IO.TextWriter ErrOut = ClojureDebugger.ToTextWriterForClj(Debug.LogError);
        private static readonly Keyword KeyReason = Clj.Keyword("reason");
        private static readonly Keyword KeyInvalidEvent = Clj.Keyword("invalid-event");

        public static void LogCljException(Exception e)
        {
            // merge lets outer keys win: inner {:reason :x :id 1} merged with outer {:reason :y}
            // gives {:reason :y :id 1}. Missing data comes through as null, which merge skips.
            var ctx = Merge.invoke(e.InnerException.GetContextData(), e.GetContextData());
            
            if (!KeyInvalidEvent.Equals(ctx.Get(KeyReason)) 
                && !e.HandledAsExternalException())
                DebugWrapper.LogException(
                    DebugWrapper.WithDomain(e, "clj").WithExtraMessage(ctx?.ToString() ?? "nil"));
            // BindOut is scoped by using, so prn writes to the error log for this call only.
            if (FeatureConfig.IsInEditor) using (ClojureDebugger.BindOut(ErrOut)) Prn.invoke(e);
        }

        /// <summary>
        /// As an extension method it can be called on a null InnerException, and the type test then
        /// fails and returns null.
        /// </summary>
        private static IPersistentMap GetContextData(this Exception e)
        {
            if(e is IExceptionInfo ex) return ex.getData();
            return null;
        }
        private static readonly IFn Prn = Clj.Var("clojure.core", "prn");
        private static readonly IFn Merge = Clj.Var("clojure.core", "merge");
    }
}
