using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Symbol = clojure.lang.Symbol;
using Keyword = clojure.lang.Keyword;
using IFn = clojure.lang.IFn;

public partial class NamespaceLoader {
    /// <summary>
    /// (ns ... (:require [nornerio.hyperlink :as h])): refers clojure.core, then requires the
    /// hyperlink namespace whose open-hyperlink this namespace extends.
    /// </summary>
    public override Object invoke() {
        Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke((object)Symbol.intern(null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke((object)RT.vector(Symbol.intern(null, "nornerio.hyperlink"), Keyword.intern(null, "as"), Symbol.intern(null, "h")));
        } finally {
            Var.popThreadBindings();
        }
    }
}

public partial class ReportHyperlinkHandler {
    /// <summary>
    /// open-hyperlink for :hyperlink.type/report, called with (system, event): one :op-id/report
    /// sync carrying the report action, the user, the user scene's server and game type (from the
    /// C# :context), and the hyperlink as content, with the system value at its :context-path.
    /// </summary>
    public Object invokeTyped(Object system, Object @event) {
        Object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(system);
        Object sys = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
        Object fToken = RT.get(sys, TokenKey);
        Object context = RT.get(sys, ContextKey);
        Object hyperlink = RT.get(@event, HyperlinkKey);
        Object contextPath = RT.get(hyperlink, ContextPathKey);
        Object content = (contextPath is bool ? (bool)contextPath : contextPath != null)
            ? ((IFn)MergeVar.getRawRoot()).invoke(hyperlink, RT.mapUniqueKeys(ContextKey, ((IFn)GetInVar.getRawRoot()).invoke(sys, contextPath)))
            : hyperlink;
        return RT.mapUniqueKeys(DataSyncKey, RT.vector(RT.mapUniqueKeys(OpIdKey, ReportOpIdKeyword, Keyword.intern(null, "data"), RT.mapUniqueKeys(
            TypeKey, ActionReportKey,
            UserNameKey, ((IFn)fToken).invoke(UsernameKey),
            ServerNameKey, ((IFn)RT.get(context, UserSceneServerNameKey)).invoke(),
            GameTypeKey, ((IFn)RT.get(context, UserSceneGameTypeKey)).invoke(),
            EventContentKey, content))));
    }
}
