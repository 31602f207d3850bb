/*
 * Loads the card-ui namespace by evaluating its top-level forms one after another from Initialize.
 * card_expr_1 enters the namespace, requires its aliased dependencies inside a fresh
 * thread-binding frame and, in a transaction, adds the namespace symbol to *loaded-libs*. Each
 * card_ui_expr_N.eval shown here looks up one var in that namespace and binds its root: the
 * stage-tips-view and interact-ui functions, the two button layout maps and the constant inactive
 * view maps. All state lives in those global vars and in *loaded-libs*, so running Initialize
 * again rebinds the same vars instead of creating new ones.
 */
using System;

public static class NamespaceInitializer
{
    /// <summary>
    /// Calls run in source order, and card_expr_1 comes first, so the namespace switch, the
    /// requires and the library registration finish before any card_ui_expr_N binds a var.
    /// </summary>
    public static void Initialize()
    {
        nornerio.integrated_client.design.game.card_expr_1.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_1.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_2.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_3.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_4.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_5.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_6.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_7.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_8.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_9.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_10.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_11.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_12.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_13.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_14.eval();
        nornerio.integrated_client.design.game.card.card_ui_expr_15.eval();
    }
}

/// <summary>
/// (ns nornerio.integrated-client.design.game.card.card-ui (:require [norsavel.game-protocols.game :as gp] [nornerio.integrated-client.design.game.card.card-area.utils :as u] [nornerio.integrated-client.design.game.card.card-logic :as card-logic] [nornerio.integrated-client.design.game.card.card-advisor :as card-advisor] [nornerio.integrated-client.design.game.card.pre-out :as pre-out]))
/// </summary>
public class RequireDependencies : clojure.lang.AFunction
{
    /// <summary>
    /// refer and require are looked up once when the class is first used. Each call reads them
    /// through getRawRoot, so it uses their current root values and ignores thread-local bindings.
    /// </summary>
    internal static clojure.lang.Var ReferVar;

    internal static clojure.lang.Var RequireVar;

    static RequireDependencies()
    {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }

    public RequireDependencies()
    {
    }

    /// <summary>
    /// Pushing an empty map opens a new binding frame around the requires. The finally block pops
    /// that frame even when refer or require throws, so the caller's frame stack stays balanced.
    /// </summary>
    public override object invoke()
    {
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        // clojure.core is referred into the current namespace before the requires, so its
        // functions can be called there without qualification.
        try
        {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // require receives one [namespace :as alias] vector for each dependency, which gives
            // the current namespace the aliases gp, u, card-logic, card-advisor and pre-out. The
            // result of require becomes the return value.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "norsavel.game-protocols.game"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "gp") }), clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-area.utils"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "u") }), clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-logic"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "card-logic") }), clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-advisor"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "card-advisor") }), clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.pre-out"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "pre-out") }));
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only the zero-argument arity is accepted, because invoke takes no arguments.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Adds nornerio.integrated-client.design.game.card.card-ui to clojure.core/*loaded-libs*.
/// </summary>
public class RegisterCardUiLib : clojure.lang.AFunction
{
    /// <summary>
    /// deref turns the *loaded-libs* var into the ref it holds, and commute then applies conj to
    /// that ref.
    /// </summary>
    internal static clojure.lang.Var DerefVar;

    internal static clojure.lang.Var CommuteVar;

    internal static clojure.lang.Var ConjVar;

    static RegisterCardUiLib()
    {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }

    public RegisterCardUiLib()
    {
    }

    /// <summary>
    /// commute may run only inside a transaction, so card_expr_1 runs this object through
    /// LockingTransaction.runInTransaction. conj adds the card-ui symbol to the loaded-libs set,
    /// and adding a symbol that is already there leaves the set unchanged, so a repeated load keeps
    /// one entry.
    /// </summary>
    public override object invoke()
    {
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-ui"));
    }

    /// <summary>
    /// Zero-argument only, which matches the way the transaction runner calls it.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class card_expr_1
    {
        /// <summary>
        /// This must run before the card_ui_expr_N forms. in-ns makes card-ui the current
        /// namespace, so the refer and require that follow act on card-ui and not on the caller's
        /// namespace.
        /// </summary>
        public static void eval()
        {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-ui"));
            // The aliases are added to whichever namespace is current, so this call depends on the
            // in-ns above.
            new RequireDependencies().invoke();
            // Registration is skipped only when the namespace being loaded is clojure.core itself.
            // The two symbols here differ, so card-ui is always added.
            if (!clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-ui").Equals(clojure.lang.Symbol.intern((string)null, "clojure.core")))
            {
                // The commute in RegisterCardUiLib needs the surrounding transaction. If the
                // transaction retries, the conj is applied again to the set, which still ends up
                // with a single card-ui entry.
                clojure.lang.LockingTransaction.runInTransaction(new RegisterCardUiLib());
            }
        }
    }
}

namespace nornerio.integrated_client.design.game.card
{
    public static class card_ui_expr_1
    {
        /// <summary>
        /// Defines stage-tips-view. The var holds one shared StageTipsView instance, and all of its
        /// state is in static keyword and var fields, so every caller runs the same object.
        /// </summary>
        public static void eval()
        {
            // RT.var finds or creates the var from its full namespace and name, so this lookup
            // does not depend on which namespace is current.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "stage-tips-view");
            /// <summary>
            /// (defn stage-tips-view "根据所有玩家的可用操作推断游戏阶段提示。\n  C# 侧通过 phase 映射到 GameStageTipsView，复用已有视图。\n  phase 首次变化时 C# 侧播放系统语音。\n  self-bidding? 时 phase 不变（保持 :bid），但 :hide? true 隐藏视觉。\n  in-game-history? 时 :mute? true 禁止播音。" [all-next-acts self-bidding? in-game-history?] (let [acts (set (mapcat val all-next-acts)) phase (some acts [:bid :trump :bury]) view {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/game-stage-tips :phase phase}] (cond-> view self-bidding? (assoc :hide? true) in-game-history? (assoc :mute? true))))
            /// </summary>
            var.bindRoot(new StageTipsView());
            // The metadata gives the arglists, the doc string and the source location. Doc and
            // arglist lookups through the var report these, and they do not change how the
            // function behaves.
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "all-next-acts"), clojure.lang.Symbol.intern((string)null, "self-bidding?"), clojure.lang.Symbol.intern((string)null, "in-game-history?") }) }), clojure.lang.Keyword.intern((string)null, "doc"), "根据所有玩家的可用操作推断游戏阶段提示。\n  C# 侧通过 phase 映射到 GameStageTipsView，复用已有视图。\n  phase 首次变化时 C# 侧播放系统语音。\n  self-bidding? 时 phase 不变（保持 :bid），但 :hide? true 隐藏视觉。\n  in-game-history? 时 :mute? true 禁止播音。", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 10, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 23, clojure.lang.Keyword.intern((string)null, "end-column"), 46 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 10, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_2
    {
        public static void eval()
        {
        }
    }

    public static class card_ui_expr_3
    {
        public static void eval()
        {
            // This var is bound to a plain data map that describes the layout of the out button,
            // not to a function.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "out-card-button");
            // In the layout, anchor is [0.5 0.5] as doubles, while size, position and font-size
            // are longs, so code that reads them sees Double and Int64 values. The :name string is
            // the same string that interact-ui uses as the first button's :id, so the two must
            // change together. The children vector keeps its two image entries in order: the edge
            // image first, then the top decoration.
            var.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "entity-type"), clojure.lang.Keyword.intern("ui", "button"), clojure.lang.Keyword.intern((string)null, "name"), "出牌按钮", clojure.lang.Keyword.intern((string)null, "anchor"), clojure.lang.RT.vector(new object[] { 0.5, 0.5 }), clojure.lang.Keyword.intern((string)null, "size"), clojure.lang.RT.vector(new object[] { 205L, 115L }), clojure.lang.Keyword.intern((string)null, "position"), clojure.lang.RT.vector(new object[] { 528L, -90L }), clojure.lang.Keyword.intern((string)null, "button-text"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "text"), "出牌", clojure.lang.Keyword.intern((string)null, "font-size"), 55L, clojure.lang.Keyword.intern((string)null, "rich-text"), Magic.Constants.True, clojure.lang.Keyword.intern((string)null, "overflow"), clojure.lang.RT.vector(new object[] { Magic.Constants.False, Magic.Constants.False }), clojure.lang.Keyword.intern((string)null, "color"), "#FECC02ff" }), clojure.lang.Keyword.intern((string)null, "button-image"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "image"), clojure.lang.Keyword.intern("img", "btn-game-1"), clojure.lang.Keyword.intern((string)null, "color"), "#9C5F00D7" }), clojure.lang.Keyword.intern((string)null, "children"), clojure.lang.RT.vector(new object[] { clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "name"), "按钮描边", clojure.lang.Keyword.intern((string)null, "entity-type"), clojure.lang.Keyword.intern("ui", "image"), clojure.lang.Keyword.intern((string)null, "image"), clojure.lang.Keyword.intern("img", "btn-game-edge-1"), clojure.lang.Keyword.intern((string)null, "color"), "#FFCB00" }), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "name"), "按钮顶部装饰", clojure.lang.Keyword.intern((string)null, "entity-type"), clojure.lang.Keyword.intern("ui", "image"), clojure.lang.Keyword.intern((string)null, "image"), clojure.lang.Keyword.intern("img", "shadow-half"), clojure.lang.Keyword.intern((string)null, "position"), clojure.lang.RT.vector(new object[] { 0L, 34L }), clojure.lang.Keyword.intern((string)null, "size"), clojure.lang.RT.vector(new object[] { 0L, -68L }), clojure.lang.Keyword.intern((string)null, "color"), "#FFFFFF48" }) }) }));
            // Only source location metadata is attached, because a data var has no arglists.
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 73, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 95, clojure.lang.Keyword.intern((string)null, "end-column"), 48 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 73, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_4
    {
        public static void eval()
        {
            // Binds the discard button layout. It has the same structure as out-card-button with
            // the keys written in another order, which makes no difference to lookups.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "discard-button");
            // The :name string matches the second :id in interact-ui. Font size, anchor, size and
            // both children match out-card-button. Position has the opposite x, -528 against 528,
            // at the same y of -90. The text string and the button image colour string differ.
            var.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "name"), "不要按钮", clojure.lang.Keyword.intern((string)null, "entity-type"), clojure.lang.Keyword.intern("ui", "button"), clojure.lang.Keyword.intern((string)null, "button-text"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "text"), "不要", clojure.lang.Keyword.intern((string)null, "font-size"), 55L, clojure.lang.Keyword.intern((string)null, "rich-text"), Magic.Constants.True, clojure.lang.Keyword.intern((string)null, "overflow"), clojure.lang.RT.vector(new object[] { Magic.Constants.False, Magic.Constants.False }), clojure.lang.Keyword.intern((string)null, "color"), "#fecc02ff" }), clojure.lang.Keyword.intern((string)null, "button-image"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "image"), clojure.lang.Keyword.intern("img", "btn-game-1"), clojure.lang.Keyword.intern((string)null, "color"), "#977032d7" }), clojure.lang.Keyword.intern((string)null, "anchor"), clojure.lang.RT.vector(new object[] { 0.5, 0.5 }), clojure.lang.Keyword.intern((string)null, "size"), clojure.lang.RT.vector(new object[] { 205L, 115L }), clojure.lang.Keyword.intern((string)null, "position"), clojure.lang.RT.vector(new object[] { -528L, -90L }), clojure.lang.Keyword.intern((string)null, "children"), clojure.lang.RT.vector(new object[] { clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "name"), "按钮描边", clojure.lang.Keyword.intern((string)null, "entity-type"), clojure.lang.Keyword.intern("ui", "image"), clojure.lang.Keyword.intern((string)null, "image"), clojure.lang.Keyword.intern("img", "btn-game-edge-1"), clojure.lang.Keyword.intern((string)null, "color"), "#ffcb00ff" }), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "name"), "按钮顶部装饰", clojure.lang.Keyword.intern((string)null, "entity-type"), clojure.lang.Keyword.intern("ui", "image"), clojure.lang.Keyword.intern((string)null, "image"), clojure.lang.Keyword.intern("img", "shadow-half"), clojure.lang.Keyword.intern((string)null, "color"), "#ffffff48", clojure.lang.Keyword.intern((string)null, "position"), clojure.lang.RT.vector(new object[] { 0L, 34L }), clojure.lang.Keyword.intern((string)null, "size"), clojure.lang.RT.vector(new object[] { 0L, -68L }) }) }) }));
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 97, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 119, clojure.lang.Keyword.intern((string)null, "end-column"), 44 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 97, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_5
    {
        public static void eval()
        {
            // Binds one shared InteractUi instance. Its arglists metadata records the single
            // [out-btn pass-btn] signature, which matches HasArity accepting only two arguments.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "interact-ui");
            /// <summary>
            /// (defn interact-ui ([out-btn pass-btn] [(merge {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/simple-id-view :id "出牌按钮"} out-btn) (merge {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/simple-id-view :id "不要按钮"} pass-btn)]))
            /// </summary>
            var.bindRoot(new InteractUi());
            // Metadata gives only the arglists and the source location, because this defn has no
            // doc string.
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "out-btn"), clojure.lang.Symbol.intern((string)null, "pass-btn") }) }), clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 121, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 137, clojure.lang.Keyword.intern((string)null, "end-column"), 22 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 121, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_6
    {
        public static void eval()
        {
            // Each inactive-* var is a constant view map with :active false. Maps typed
            // :hyperlink.type/game-object-view keep their id under :game-object-id, and maps typed
            // :hyperlink.type/bridge-view use :bridge-view-id. When a view is added, its id key
            // must follow its type.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-bid-view");
            /// <summary>
            /// (def inactive-bid-view {:hyperlink/type :hyperlink.type/game-object-view :game-object-id :game-object-view/bid-act-view :active false})
            /// </summary>
            var.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern((string)null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "bid-act-view"), clojure.lang.Keyword.intern((string)null, "active"), Magic.Constants.False }));
            // The source location metadata here and on the other def vars below has no effect at
            // run time.
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 139, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 142, clojure.lang.Keyword.intern((string)null, "end-column"), 27 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 139, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_7
    {
        public static void eval()
        {
            // This is a bridge-view entry, so its id sits under :bridge-view-id, unlike the bid
            // view above.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-trump-view");
            /// <summary>
            /// (def inactive-trump-view {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/trump-act-view :active false})
            /// </summary>
            var.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern((string)null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "trump-act-view"), clojure.lang.Keyword.intern((string)null, "active"), Magic.Constants.False }));
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 144, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 147, clojure.lang.Keyword.intern((string)null, "end-column"), 27 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 144, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_8
    {
        public static void eval()
        {
            // Same shape as inactive-trump-view. Only the :bridge-view-id value differs.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-give-up-view");
            /// <summary>
            /// (def inactive-give-up-view {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/give-up-act-view :active false})
            /// </summary>
            var.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern((string)null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "give-up-act-view"), clojure.lang.Keyword.intern((string)null, "active"), Magic.Constants.False }));
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 149, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 152, clojure.lang.Keyword.intern((string)null, "end-column"), 27 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 149, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_9
    {
        public static void eval()
        {
            // Back to the game-object-view shape: the type, the id under :game-object-id and
            // :active false.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-raise-view");
            /// <summary>
            /// (def inactive-raise-view {:hyperlink/type :hyperlink.type/game-object-view :game-object-id :game-object-view/raise-act-view :active false})
            /// </summary>
            var.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern((string)null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "raise-act-view"), clojure.lang.Keyword.intern((string)null, "active"), Magic.Constants.False }));
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 154, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 157, clojure.lang.Keyword.intern((string)null, "end-column"), 27 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 154, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }

    public static class card_ui_expr_10
    {
        public static void eval()
        {
            // Same shape as inactive-raise-view but with the raise-result id. These maps are
            // persistent, so assoc on one returns a new map and leaves the value bound to the var
            // unchanged.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-raise-result-view");
            /// <summary>
            /// (def inactive-raise-result-view {:hyperlink/type :hyperlink.type/game-object-view :game-object-id :game-object-view/raise-result-view :active false})
            /// </summary>
            var.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern((string)null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "raise-result-view"), clojure.lang.Keyword.intern((string)null, "active"), Magic.Constants.False }));
            var.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), 159, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 162, clojure.lang.Keyword.intern((string)null, "end-column"), 27 }), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 159, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj" }));
        }
    }
}
