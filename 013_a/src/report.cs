/*
 * Sets up the Clojure namespace nornerio.integrated-client.opener.report and plugs a report
 * handler into the client's hyperlink multimethod. ClientBootstrap.Initialize runs two steps in
 * order. The first switches into the namespace, runs NamespaceLoader, and adds the namespace
 * symbol to clojure.core's *loaded-libs* inside a transaction. The second registers a
 * ReportHyperlinkHandler instance under the :hyperlink.type/report dispatch value.
 */
using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Symbol = clojure.lang.Symbol;
using Keyword = clojure.lang.Keyword;
using IFn = clojure.lang.IFn;
using AFn = clojure.lang.AFn;
using AFunction = clojure.lang.AFunction;
using MultiFn = clojure.lang.MultiFn;

/// <summary>
/// Namespace setup runs before handler registration. The second step needs the
/// nornerio.hyperlink/open-hyperlink var to already hold a MultiFn, or the cast fails.
/// </summary>
public static class ClientBootstrap {
    public static void Initialize() {
        nornerio.integrated_client_expr_24.eval();
        nornerio.integrated_client.opener.report_expr_0.eval();
    }
}

public partial class NamespaceLoader : AFunction {
    /// <summary>
    /// The refer and require vars are resolved once in the static constructor.
    /// </summary>
    internal static Var ReferVar;
    internal static Var RequireVar;

    static NamespaceLoader() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public NamespaceLoader() {
    }

    /// <summary>
    /// Reports that the loader takes exactly zero arguments.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity == 0) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Zero-argument function that records this namespace as loaded. It must run inside a transaction,
/// because commute throws outside one.
/// </summary>
public class RegisterLoadedLib : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static RegisterLoadedLib() {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public RegisterLoadedLib() {
    }

    public override Object invoke() {
        // Does (commute @#'*loaded-libs* conj 'nornerio.integrated-client.opener.report).
        // Dereferencing the var yields the ref, and conj adds the symbol to the ref's set.
        return (object)((IFn)CommuteVar.getRawRoot()).invoke((object)((IFn)DerefVar.getRawRoot()).invoke((object)(RT.var("clojure.core", "*loaded-libs*"))), ConjVar.getRawRoot(), (object)Symbol.intern(null, "nornerio.integrated-client.opener.report"));
    }

    public override bool HasArity(int arity) {
        if (arity == 0) {
            return true;
        }
        return false;
    }
}

public partial class ReportHyperlinkHandler : AFunction {
    /// <summary>
    /// Keywords are interned once, in the static constructor. Namespaced ones such as :server/name
    /// are distinct from unqualified ones such as :username.
    /// </summary>
    internal static Keyword ReportOpIdKeyword;
    internal static Keyword UserSceneServerNameKey;
    internal static Keyword TokenKey;
    internal static Keyword UserSceneGameTypeKey;
    internal static Keyword ServerNameKey;
    internal static Keyword ActionReportKey;
    internal static Keyword UsernameKey;
    internal static Keyword TypeKey;
    internal static Keyword GameTypeKey;
    internal static Keyword EventContentKey;
    internal static Keyword UserNameKey;
    internal static Keyword DataSyncKey;
    internal static Keyword ContextKey;
    internal static Keyword HyperlinkKey;
    internal static Keyword OpIdKey;
    internal static Keyword ContextPathKey;
    internal static Var SeqPredicateVar;
    internal static Var GetInVar;
    internal static Var SeqVar;
    internal static Var MergeVar;

    static ReportHyperlinkHandler() {
        ReportOpIdKeyword = Keyword.intern("op-id", "report");
        UserSceneServerNameKey = Keyword.intern(null, "f-user-scene-server-name");
        TokenKey = Keyword.intern(null, "f-token");
        UserSceneGameTypeKey = Keyword.intern(null, "f-user-scene-game-type");
        ServerNameKey = Keyword.intern("server", "name");
        ActionReportKey = Keyword.intern("action", "report");
        UsernameKey = Keyword.intern(null, "username");
        TypeKey = Keyword.intern(null, "type");
        GameTypeKey = Keyword.intern("game", "type");
        EventContentKey = Keyword.intern("event", "content");
        UserNameKey = Keyword.intern("user", "name");
        DataSyncKey = Keyword.intern(null, "data-sync");
        ContextKey = Keyword.intern(null, "context");
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        OpIdKey = Keyword.intern(null, "op-id");
        ContextPathKey = Keyword.intern(null, "context-path");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
    }

    public ReportHyperlinkHandler() {
    }

    /// <summary>
    /// The two-argument call, hyperlink then context, is forwarded unchanged to invokeTyped.
    /// </summary>
    public override Object invoke(Object hyperlink, Object context) {
        return invokeTyped(hyperlink, context);
    }

    public override bool HasArity(int arity) {
        if (arity == 2) {
            return true;
        }
        return false;
    }
}

namespace nornerio {
    public static class integrated_client_expr_24 {
        /// <summary>
        /// Switches the current namespace with in-ns, then runs the loader, then registers the
        /// library.
        /// </summary>
        public static void eval() {
            ((IFn)(RT.var("clojure.core", "in-ns")).getRawRoot()).invoke((object)(Symbol.intern(null, "nornerio.integrated-client.opener.report")));
            ((IFn)new NamespaceLoader()).invoke();
            // The guard only blocks clojure.core from registering itself. For this namespace the
            // symbols differ, so registration runs.
            if (!Symbol.intern(null, "nornerio.integrated-client.opener.report").Equals((object)Symbol.intern(null, "clojure.core"))) {
                // runInTransaction supplies the transaction that commute inside RegisterLoadedLib
                // requires.
                clojure.lang.LockingTransaction.runInTransaction((IFn)new RegisterLoadedLib());
            }
        }
    }
}

namespace nornerio.integrated_client.opener {
    public static class report_expr_0 {
        /// <summary>
        /// Calling open-hyperlink with a value that dispatches to :hyperlink.type/report will now
        /// reach ReportHyperlinkHandler. Registering again under the same key replaces the earlier
        /// method.
        /// </summary>
        public static void eval() {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod((Object)Keyword.intern("hyperlink.type", "report"), (IFn)new ReportHyperlinkHandler());
        }
    }
}
