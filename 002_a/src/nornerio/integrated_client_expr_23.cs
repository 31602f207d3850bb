/*
 * Sets up the Clojure namespace nornerio.integrated-client.legacy-game and defines two vars in it.
 * The first eval switches to that namespace, runs NamespaceLoader and registers the namespace with
 * a transaction. The next eval binds legacy-game-schema to a nested vector schema built from
 * keywords such as :map, :map-of, :maybe and :sequential, with core predicates as leaf checks. The
 * last eval binds cards-str->cards to a shared CardsStrParser instance. That parser turns a
 * semicolon-separated card string into a lazy seq of parsed longs, and treats nil, empty and "0"
 * as no cards.
 */
using Magic;
using clojure.lang;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;



// Non User Code

namespace nornerio {
    // integrated_client_expr_23
    public static class integrated_client_expr_23 {
        // eval
        public static void eval() {
            // (in-ns 'nornerio.integrated-client.legacy-game)
            ((IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.legacy-game"));
            // refer clojure.core and require the namespace's dependencies
            new NamespaceLoader().invoke();
            // register the namespace in *loaded-libs* unless it is clojure.core
            var is_core_ns = clojure.lang.Symbol.intern(null, "nornerio.integrated-client.legacy-game").Equals(clojure.lang.Symbol.intern(null, "clojure.core"));
            // The comparison is between two fixed symbols, so the registration always runs here.
            // It keeps clojure.core out of *loaded-libs* if the namespace name is ever changed to
            // it.
            if ((is_core_ns) == false) {
                // The registrar has to run in a transaction because it calls commute on the
                // loaded-libs ref.
                clojure.lang.LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
            }
        }
    }
}

namespace nornerio.integrated_client {
    // integrated_client_legacy_game_expr_1
    public static class legacy_game_expr_1 {
        // eval
        public static void eval() {
            // legacy-game-schema
            var v = clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "legacy-game-schema");
            // Every key is optional and the map is open, so an empty map passes validation.
            // final-hand-cards maps an int seat to a nillable sequence of ints. Inside
            // player-win-fan-infos, each entry requires all five of its keys.
            v.bindRoot(clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "map"), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "legacy-game-id"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "string?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "room-id"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "string?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "final-hand-cards"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "map-of"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot(), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "maybe"), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "sequential"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot())))), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "win-fan"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "map"), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "dealer-seat-id"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "dealer-win?"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "boolean?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "asked-score"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "spring-multiplier"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "bomb-multiplier"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "player-scores"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "map-of"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot(), clojure.lang.RT.var("clojure.core", "int?").getRawRoot())), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "winner-seat-id"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "player-win-fan-infos"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "sequential"), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "map"), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "seat-id"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "card-count"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "win-multiplier"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "bao-pai?"), clojure.lang.RT.var("clojure.core", "boolean?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "sum-card-count"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot())))))), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "win-money-change"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "sequential"), clojure.lang.RT.var("clojure.core", "int?").getRawRoot())), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "tax"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "int?").getRawRoot()), clojure.lang.RT.vector(clojure.lang.Keyword.intern(null, "win-balance-done?"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "optional"), Magic.Constants.True), clojure.lang.RT.var("clojure.core", "boolean?").getRawRoot())));
            v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 7, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 31, clojure.lang.Keyword.intern(null, "end-column"), 52), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 7, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
        }
    }
}

namespace nornerio.integrated_client {
    // integrated_client_legacy_game_expr_2
    public static class legacy_game_expr_2 {
        // eval
        public static void eval() {
            // cards-str->cards
            var v = clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "cards-str->cards");
            // One instance serves every caller and holds no instance state, because the parser
            // keeps only static var references.
            v.bindRoot(
              new CardsStrParser()
            );
            // Gives the var a single-argument arglist, a doc string and the 33 to 38 line span,
            // matching the one arity that HasArity accepts.
            v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((IList) new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "cards-str"))}), clojure.lang.Keyword.intern(null, "doc"), "牌组字符串转换，保持原解析逻辑", clojure.lang.Keyword.intern(null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 33, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 38, clojure.lang.Keyword.intern(null, "end-column"), 36), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 33, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
        }
    }
}

/// <summary>
/// Implements cards-str-&gt;cards as a one-arity Clojure function whose helpers are looked up
/// through vars.
/// </summary>
public class CardsStrParser : clojure.lang.AFunction {
    /// <summary>
    /// These fields hold Var objects rather than functions. invoke reads getRawRoot on each call,
    /// so a later rebinding of map, split or safe-parse-long's root is picked up without rebuilding
    /// the parser.
    /// </summary>
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var SafeParseLongVar;
    internal static clojure.lang.Var SplitVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var NotEqualsVar;

    /// <summary>
    /// Resolves each var by namespace and name once, when the class is first used. safe-parse-long
    /// must have a bound root by the time invoke runs, or calling its raw root fails.
    /// </summary>
    static CardsStrParser() {
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        SafeParseLongVar = clojure.lang.RT.var("nornerio.integrated-client.utils", "safe-parse-long");
        SplitVar = clojure.lang.RT.var("clojure.string", "split");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
    }

    /// <summary>
    /// Needs no setup, since all lookups live in the static fields.
    /// </summary>
    public CardsStrParser() {
    }

    /// <summary>
    /// Returns nil for nil, for an empty string and for the string "0". Otherwise it splits on ";"
    /// and returns a lazy seq of safe-parse-long results. For example, "3;17;53" gives the parsed
    /// values of 3, 17 and 53.
    /// </summary>
    public override object invoke(object cards_str) {
        // seq yields nil for both nil and the empty string, so one null test covers both cases. A
        // non-string, non-seqable argument would make seq throw before any parsing.
        var seq_result = ((IFn) SeqVar.getRawRoot()).invoke(cards_str);
        object has_cards;
        // A nil seq becomes has_cards itself, and nil is falsy, so should_parse later comes out
        // false without a separate branch.
        if ((object) seq_result == null) {
            // Reusing seq_result here means has_cards is nil, not False, for empty input. Only its
            // truthiness is read afterwards, so the difference has no effect.
            has_cards = seq_result;
        } else {
            // The string "0" stands for no cards. Only the exact string counts, so "00" or " 0"
            // are still split and parsed.
            var not_zero = ((IFn) NotEqualsVar.getRawRoot()).invoke("0", cards_str);
            // Applies Clojure truthiness, where nil and false are false and every other value is
            // true. not= returns a bool here, so the first branch decides.
            var is_not_zero = ((not_zero) is bool) ? (bool) not_zero : (not_zero != null);
            // For "3;17;53", not= returns true and has_cards becomes True. For "0", it returns
            // false and has_cards becomes False.
            if (is_not_zero) {
                has_cards = Magic.Constants.True;
            } else {
                // Forcing False here is what makes "0" skip the split and return nil.
                has_cards = Magic.Constants.False;
            }
        }

        // Applies the same truthiness rule to has_cards, which at this point is null, True or
        // False.
        var should_parse = ((has_cards) is bool) ? (bool) has_cards : (has_cards != null);
        object result;
        // For "3;17;53", split gives "3", "17" and "53", and map wraps them with safe-parse-long
        // in that order.
        if (should_parse) {
            // The seq is lazy, so a bad element is parsed only when it is consumed. Empty pieces
            // between semicolons are passed to safe-parse-long as empty strings.
            result = ((IFn) MapVar.getRawRoot()).invoke(SafeParseLongVar.getRawRoot(), ((IFn) SplitVar.getRawRoot()).invoke(cards_str, new System.Text.RegularExpressions.Regex(";")));
        } else {
            // nil is the one result for nil, empty and "0" input, so callers cannot tell these
            // three cases apart.
            result = null;
        }

        // Nothing in the returned seq is realized yet, so any errors from safe-parse-long surface
        // at the caller when it walks the result.
        return result;
    }

    /// <summary>
    /// Reports support for exactly one argument. Any other count returns false here, and calling
    /// another invoke overload falls through to AFunction's default.
    /// </summary>
    public override bool HasArity(int args) {
        if (args != 1) {
            return false;
        }

        // Reached only when args is 1, matching the single override of invoke and the arglist set
        // on the var.
        return true;
    }
}
