/*
 * Runs the bidding phase of a game as functions over a persistent state map: each handler takes
 * the state and a move and returns a new state without changing the one passed in. Advance reads
 * :next-act and picks one of three handlers. The first sets :next-pos and can add bid multipliers
 * to :summary. The second appends a [pos point] bid and, once bidding-ends? holds, fixes :boss and
 * sets :next-act to :declare-dealer. The third copies the winner into :summary and clears
 * :next-act, and EndPhasePredicate then reports the phase as over. The eval classes bind each
 * function to its Var in nornerio.eqw.bidding, and callers reach the handlers through those Vars
 * when they are invoked.
 */
#pragma warning disable 109
/// <summary>
/// Holds no instance state. Every input comes from the state map, and the static fields only cache
/// interned keywords and Vars, so the one instance bound to its Var can serve every call. Advance
/// sends a call here when the state's :next-act is :declare-start-bid. The handler takes the state
/// apart, decides whether the multiplier map can be built, and then returns the updated state.
/// </summary>
public class AdvanceDeclareStartBid : clojure.lang.AFunction
{
    /// <summary>
    /// Keywords are interned, so each field holds the very object that any other :multiplier or
    /// :start-line keyword in the process refers to. Multiplier, Bid, GiveUp and Rounds are also
    /// called as functions. Calling a keyword looks it up in its argument and gives nil when the
    /// key is missing or the argument is not a map.
    /// </summary>
    internal static clojure.lang.Keyword Multiplier;
    internal static clojure.lang.Keyword StartLine;

    /// <summary>
    /// SourceSpan and the Line, Column, StartLine, StartColumn, EndLine and EndColumn keywords are
    /// used only to build the metadata attached to the multiplier function. None of them is read
    /// from or written to the game state.
    /// </summary>
    internal static clojure.lang.Keyword SourceSpan;

    /// <summary>
    /// :bid-multipliers is the only key this handler puts inside :summary, and it is written only
    /// when a multiplier map was built. Any other keys already in :summary are kept by the merge.
    /// </summary>
    internal static clojure.lang.Keyword BidMultipliers;

    /// <summary>
    /// Both bid limits are read from the top level of the state, not from :score-strategy.
    /// :maximum-bid takes part in the truthiness check that gates the build, while :minimum-bid
    /// does not and goes straight to range.
    /// </summary>
    internal static clojure.lang.Keyword MinimumBid;

    internal static clojure.lang.Keyword NextPos;

    internal static clojure.lang.Keyword EndColumn;

    internal static clojure.lang.Keyword MaximumBid;

    internal static clojure.lang.Keyword GiveUp;

    internal static clojure.lang.Keyword Column;

    internal static clojure.lang.Keyword Summary;

    internal static clojure.lang.Keyword Line;

    internal static clojure.lang.Keyword NextAct;

    internal static clojure.lang.Keyword EndLine;

    internal static clojure.lang.Keyword StartColumn;

    internal static clojure.lang.Keyword ScoreStrategy;

    /// <summary>
    /// :rounds is looked up inside the score strategy, and only its first entry is used: the
    /// :multiplier map must sit in the second element of that entry. If :rounds is a hash map with
    /// several entries, which entry comes first is not insertion order, so that form only gives a
    /// predictable source when it holds one entry.
    /// </summary>
    internal static clojure.lang.Keyword Rounds;

    internal static clojure.lang.Keyword BidStep;

    internal static clojure.lang.Keyword StartPos;

    internal static clojure.lang.Keyword Bid;
    /// <summary>
    /// These fields hold Vars, not functions. Each call reads getRawRoot, so it uses whatever root
    /// is bound at that moment. RT.var in the static constructor finds or creates each Var by
    /// namespace and name, so creating this class does not need the target functions to be bound
    /// yet. Invoking a Var whose root was never bound throws.
    /// </summary>
    internal static clojure.lang.Var IntoFn;

    internal static clojure.lang.Var FirstFn;

    internal static clojure.lang.Var MergeFn;

    internal static clojure.lang.Var IncFn;

    internal static clojure.lang.Var SubtractFn;

    internal static clojure.lang.Var SecondFn;

    internal static clojure.lang.Var UpdateFn;

    internal static clojure.lang.Var FindMultiplierFn;

    internal static clojure.lang.Var AssocFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var DissocFn;

    internal static clojure.lang.Var MapFn;

    internal static clojure.lang.Var IsSeqFn;

    internal static clojure.lang.Var RangeFn;

    internal static clojure.lang.Var MultiplyFn;
    /// <summary>
    /// The runtime runs this once, before the first static field access or instance creation, so
    /// every field is set before invoke can read it. Interning the same names anywhere else returns
    /// the same keyword and Var objects.
    /// </summary>
    static AdvanceDeclareStartBid()
    {
        Multiplier = clojure.lang.Keyword.intern(
             (string)null, "multiplier");
        StartLine = clojure.lang.Keyword.intern(
             (string)null, "start-line");
        SourceSpan = clojure.lang.Keyword.intern(
             (string)null, "source-span");
        BidMultipliers = clojure.lang.Keyword.intern(
             (string)null, "bid-multipliers");
        MinimumBid = clojure.lang.Keyword.intern(
             (string)null, "minimum-bid");
        NextPos = clojure.lang.Keyword.intern(
             (string)null, "next-pos");
        EndColumn = clojure.lang.Keyword.intern(
             (string)null, "end-column");
        MaximumBid = clojure.lang.Keyword.intern(
             (string)null, "maximum-bid");
        GiveUp = clojure.lang.Keyword.intern(
             (string)null, "give-up");
        Column = clojure.lang.Keyword.intern(
             (string)null, "column");
        Summary = clojure.lang.Keyword.intern(
             (string)null, "summary");
        Line = clojure.lang.Keyword.intern(
             (string)null, "line");
        NextAct = clojure.lang.Keyword.intern(
             (string)null, "next-act");
        EndLine = clojure.lang.Keyword.intern(
             (string)null, "end-line");
        StartColumn = clojure.lang.Keyword.intern(
             (string)null, "start-column");
        ScoreStrategy = clojure.lang.Keyword.intern(
             (string)null, "score-strategy");
        Rounds = clojure.lang.Keyword.intern(
             (string)null, "rounds");
        BidStep = clojure.lang.Keyword.intern(
             (string)null, "bid-step");
        StartPos = clojure.lang.Keyword.intern(
             (string)null, "start-pos");
        Bid = clojure.lang.Keyword.intern(
             (string)null, "bid");
        IntoFn = clojure.lang.RT.var(
             "clojure.core", "into");
        FirstFn = clojure.lang.RT.var(
             "clojure.core", "first");
        MergeFn = clojure.lang.RT.var(
             "clojure.core", "merge");
        IncFn = clojure.lang.RT.var(
             "clojure.core", "inc");
        SubtractFn = clojure.lang.RT.var(
             "clojure.core", "-");
        SecondFn = clojure.lang.RT.var(
             "clojure.core", "second");
        UpdateFn = clojure.lang.RT.var(
             "clojure.core", "update");
        FindMultiplierFn = clojure.lang.RT.var(
             "nornerio.eqw.utils", "find-multiplier");
        AssocFn = clojure.lang.RT.var(
             "clojure.core", "assoc");
        SeqFn = clojure.lang.RT.var(
             "clojure.core", "seq");
        DissocFn = clojure.lang.RT.var(
             "clojure.core", "dissoc");
        MapFn = clojure.lang.RT.var(
             "clojure.core", "map");
        IsSeqFn = clojure.lang.RT.var(
             "clojure.core", "seq?");
        RangeFn = clojure.lang.RT.var(
             "clojure.core", "range");
        MultiplyFn = clojure.lang.RT.var(
             "clojure.core", "*");
    }
    /// <summary>
    /// No fields are set here. The two multiplier sources belong to the PointMultiplierFn instance
    /// made in each call, not to this object, so nothing on this object changes from one call to
    /// the next.
    /// </summary>
    public AdvanceDeclareStartBid() { }
    /// <summary>
    /// This handles the :declare-start-bid action. It clears :next-act and sets :next-pos to the
    /// starting position. When the score strategy supplies a bid multiplier and the bid limits are
    /// set, it also adds :bid-multipliers to :summary.
    /// </summary>
    public override object invoke(object p__54196, object _move)
    { 
        object p__54194 = p__54196; 
        // seq? is true for lists and other seqs but false for maps, vectors and nil. A map state
        // therefore passes through unchanged, and only a seq state is rebuilt. That seq must
        // alternate keys and values, because PersistentHashMap.create pairs its items in order.
        object G__54195 = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(p__54194);
        // When the state arrives as a seq of key/value items rather than a map, it is turned into
        // a hash map first, so the lookups below work on either form.
        object map__54196 = (G__54195 is bool ? (bool)G__54195 : G__54195 != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((clojure.lang.ISeq)p__54194)) : p__54194;
        object state = map__54196;
        // A missing :start-pos falls back to position 0. An explicit nil is also replaced by 0,
        // because RT.get applies the default only when the key is absent.
        object start_pos = clojure.lang.RT.get(
                     map__54196,
                     StartPos, (object)0L);
        // Only :rounds of the score strategy is read. When :score-strategy is missing, opts is
        // nil, and each keyword lookup in the chain below returns nil, so bid and give_up both end
        // up nil.
        object opts = clojure.lang.RT.get(
                        map__54196,
                        ScoreStrategy);
        // minimum_bid is not part of the truthiness check below. Whenever :maximum-bid, :bid-step
        // and the bid are present, it is passed to range unchecked as the first level, so the
        // state must carry a numeric :minimum-bid in that case.
        object minimum_bid = clojure.lang.RT.get(
                               map__54196,
                               MinimumBid);
        // maximum_bid goes through inc before range, so it must be a number whenever the check
        // lets the multipliers be built. For example, a long :maximum-bid of 3 gives inc 4, which
        // is the exclusive end that range needs to include 3.
        object maximum_bid = clojure.lang.RT.get(
                               map__54196,
                               MaximumBid);
        // step serves both as the third operand of the and and as the range step. A negative step
        // with the minimum below the maximum gives an empty range and so an empty map. For
        // example, range 1 4 -1 yields nothing.
        object step = clojure.lang.RT.get(
                        map__54196,
                        BidStep);
        // This reads :multiplier from the second element of the first entry of (:rounds
        // score-strategy). The bid and give-up values below both come from that one source. If
        // :rounds or the first round is missing, each step yields nil and no multipliers are
        // built.
        object take_test = ((clojure.lang.IFn)Multiplier).invoke(((clojure.lang.IFn)SecondFn.getRawRoot()).invoke(((clojure.lang.IFn)FirstFn.getRawRoot()).invoke(((clojure.lang.IFn)Rounds)
                                                                                     .invoke(opts))));
        // Example: for :rounds {:r1 {:multiplier {:bid 2 :give-up -1}}}, the first entry is [:r1
        // {...}], its second is the inner map, and take_test is {:bid 2 :give-up -1}. Calling the
        // Bid keyword on it gives 2. When take_test is nil or lacks :bid, bid is nil and the whole
        // build is skipped.
        object bid = ((clojure.lang.IFn)Bid).invoke((object)take_test);
        // give_up is not part of any check. A missing :give-up still lets the map be built, and
        // nil is then handed to the multiplier function as its second source.
        object give_up = ((clojure.lang.IFn)GiveUp).invoke((object)take_test);
        // ok and and_case_1 both name the bid value, which is the first operand of the three-way
        // and. Its truthiness alone decides whether :maximum-bid is looked at.
        object ok = bid;
        object and_case_1 = ok;
        object and_case_2;

        // This is a three-way "and". The result is the bid value when it is falsy, otherwise
        // :maximum-bid when that is falsy, otherwise the step. So the ranges are built only when
        // the bid, :maximum-bid and :bid-step are all truthy.
        if (!(and_case_1 is bool ? (bool)and_case_1 : and_case_1 != null))
        {
            // When the bid is nil or false, that same value becomes the result. and_case_2 is then
            // falsy, and the next test takes the null branch. For example, a bid of nil gives
            // and_case_2 nil and advance_state null.
            and_case_2 = ok;
        }
        else {
            // Example: with bid 2, :maximum-bid 3 and :bid-step 1, verify_min is 3, the test
            // passes and and_case_2 becomes the step 1. With :maximum-bid nil it stays nil, and
            // the multipliers are skipped. A :maximum-bid of false stops the build the same way.
            object verify_min = maximum_bid;
            object and_case_0 = verify_min;
            // The test mixes verify_min and and_case_0, but both hold maximum_bid, so the result
            // is the same.
            and_case_2 = (verify_min is bool ? (bool)and_case_0 : and_case_0 != null) ? step : verify_min;
        }
        // advance_state ends up as either null or the map of multipliers built below. The value is
        // handed on to next_pos and to :summary without further change.
        object advance_state;
        if (!(and_case_2 is bool ? (bool)and_case_2 : and_case_2 != null))
        {
            // With no ranges, :summary is left unchanged below, but :next-act is still removed and
            // :next-pos is still set.
            advance_state = null;
        }
        else 
        {
            // Both multiplier sources are fixed on the function before it is mapped, so every bid
            // level is paired with the same bid and give-up values.
            PointMultiplierFn multiplier_fn = new PointMultiplierFn();
            // A new instance is made in each call, and both fields are set before into forces the
            // lazy map, so every level sees the same two sources. withMeta attaches a map that
            // only records where the function was defined. map then applies the object that
            // withMeta returns.
            multiplier_fn.PrimaryMultiplierSource = bid;
            multiplier_fn.SecondaryMultiplierSource = give_up;
            // The bid levels run from :minimum-bid up to and including :maximum-bid. The maximum
            // is included because inc is applied to it first. With minimum 1, maximum 3 and step 1
            // the levels are 1, 2, 3. With step 2 they are 1 and 3. A step of 0 makes range
            // endless, so the into never finishes; the step must be non-zero. Each mapped result
            // must be a key/value pair, because into {} builds the map from them. If the minimum
            // is above the maximum, the map is empty but still truthy, so an empty
            // :bid-multipliers is written.
            object ranges = ((clojure.lang.IFn)IntoFn.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY, ((clojure.lang.IFn)MapFn.getRawRoot()).invoke(((clojure.lang.IObj)multiplier_fn)
                                                                                                                                  .withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                           new object[]
                                                                                                                                                                           {
                                                                                                                                                                           Line, (object)418, Column, (object)38, SourceSpan, (clojure.lang.APersistentMap)
                                                                                                                                                                                                                 clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                     new object[]
                                                                                                                                                                                                                     {
                                                                                                                                                                                                                     StartLine, (object)418, StartColumn, (object)38, EndLine, (object)422, EndColumn, (object)59
                                                                                                                                                                                                                     })
                                                                                                                                                                           })), ((clojure.lang.IFn)RangeFn.getRawRoot()).invoke(minimum_bid, ((clojure.lang.IFn)IncFn.getRawRoot())
                                                                                                                                                                                                                           .invoke(maximum_bid), step)));
            // into {} adds the pairs in level order, so when two levels produce the same key, the
            // later level's value is kept. For example, levels 1, 2 and 3 give at most three
            // entries, and fewer if keys repeat.
            advance_state = ranges;
        }
        // next_pos carries the multiplier map, or null when none was built. Its value alone
        // decides below whether :summary is touched, and it is what gets stored under
        // :bid-multipliers.
        object next_pos = advance_state;
        // :next-act is removed before the return, so that Advance routes the next move to the
        // bidding step rather than back here. :next-pos becomes the first bidding position.
        object move_state = ((clojure.lang.IFn)AssocFn.getRawRoot()).invoke(((clojure.lang.IFn)DissocFn.getRawRoot()).invoke(map__54196, NextAct), NextPos, start_pos);
        // This test is false only when advance_state stayed null, because into returns a map here
        // and never nil or false.
        object and_case_3 = next_pos;
        object ret;

        if (!(and_case_3 is bool ? (bool)and_case_3 : and_case_3 != null))
        {
            // Without multipliers, the returned state keeps whatever :summary held before,
            // including any earlier :bid-multipliers entry, which is neither removed nor replaced.
            ret = move_state;
        }
        else 
        {
            // merge into :summary keeps any keys already there and only replaces :bid-multipliers.
            // If :summary is absent, merge with nil gives just the new map.
            object ret_pos = ((clojure.lang.IFn)UpdateFn.getRawRoot()).invoke(move_state, 
                (object)Summary, MergeFn.getRawRoot(), (object)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                                                                          new object[]
                                                                          {
                                                                          BidMultipliers, next_pos
                                                                          }));
            // ret_pos is move_state with :summary merged. Every other key, including the new
            // :next-pos and the removal of :next-act, comes from move_state unchanged.
            ret = ret_pos;
        }
        // Both branches return a persistent map derived from the input through dissoc, assoc and
        // update, none of which alters the map passed in, so a caller may keep the earlier state.
        return ret;
    }

    /// <summary>
    /// This function is called only with two arguments: the state and a move. The move is ignored.
    /// </summary>
    public override bool HasArity(int n)
    {
        // HasArity lets the runtime ask which argument count is accepted. Only the two-argument
        // invoke is overridden, so a call with any other count falls to the AFunction default,
        // which raises an arity error.
        if (n != 2)
            return false;

        return true;
    }
}
namespace nornerio.eqw
{
    /// <summary>
    /// Holds one eval step of loading the namespace. Its only work is to install
    /// AdvanceDeclareStartBid in the Var that Advance reads through its AdvanceDeclareStartBidFn
    /// field.
    /// </summary>
    public static class bidding_expr_47
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Running it again rebinds the Var to a fresh
        /// instance and replaces its metadata, with the same end result.
        /// </summary>
        public static void eval()
        {
            clojure.lang.Var V54214;
            // RT.var interns the Var, creating it if absent. It returns the same object that
            // Advance's static constructor found under this namespace and name, so binding its
            // root here is what later dispatches reach.
            V54214 = clojure.lang.RT.var("nornerio.eqw.bidding", "advance-declare-start-bid");

            // The root of the Var is bound here. Advance and other callers look it up through this
            // Var at call time, so this eval must run before they are invoked.
            V54214.bindRoot(new AdvanceDeclareStartBid());

            // setMeta replaces the Var's whole metadata map. :private true keeps the Var out of
            // the namespace's public mappings. :arglists records the destructuring of the state,
            // with start-pos defaulting to 0, and the ignored _move. The doc string and the source
            // location entries only describe the definition and play no part in any call.
            V54214.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(
                                                            new object[]
                                                            {clojure.lang.Keyword.intern("private"), Magic.Constants.True, clojure.lang.Keyword.intern("arglists"), clojure.lang.PersistentList
                                                                                                                                                                     .create((System.Collections.IList)new object[]
                                                                                                                                                                                                       {
                                                                                                                                                                                                       (clojure.lang.APersistentVector)
                                                                                                                                                                                                       clojure.lang.RT.vector(
                                                                                                                                                                                                           new object[]
                                                                                                                                                                                                           {
                                                                                                                                                                                                           (clojure.lang.APersistentMap)
                                                                                                                                                                                                           clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                               new object[]
                                                                                                                                                                                                               {
                                                                                                                                                                                                               clojure.lang.Keyword.intern(
                                                                                                                                                                                                               "keys"), (clojure.lang.APersistentVector)
                                                                                                                                                                                                                        clojure.lang.RT.vector(
                                                                                                                                                                                                                            new object[]
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                            clojure.lang.Symbol.intern(
                                                                                                                                                                                                                               "start-pos"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                 "score-strategy"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                        "minimum-bid"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                                            "maximum-bid"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                                                               "bid-step")
                                                                                                                                                                                                                            }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                               "or"), (clojure.lang.APersistentMap)
                                                                                                                                                                                                                      clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                          new object[]
                                                                                                                                                                                                                          {
                                                                                                                                                                                                                          clojure.lang.Symbol.intern(
                                                                                                                                                                                                                          "start-pos"), (object)0L
                                                                                                                                                                                                                          }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                  "as"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                 "state")
                                                                                                                                                                                                               }), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                   "_move")
                                                                                                                                                                                                           })
                                                                                                                                                                                                       }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                "doc"), "计算 bid-multipliers 写入 summary，清除 :next-act，设置 next-pos 为第一个叫分位。\n   bid-multipliers 的值为叫分倍率与投降倍率绝对值的乘积，用于客户端分组显示。", clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                         "source-span"), (clojure.lang.APersistentMap)
                                                                                                                                                                                                                                                                                                                         clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                                                                                                                             new object[]
                                                                                                                                                                                                                                                                                                                             {
                                                                                                                                                                                                                                                                                                                             clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                "start-line"), (object)409, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                           "start-column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                          "end-line"), (object)427, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                        "end-column"), (object)95
                                                                                                                                                                                                                                                                                                                             }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                  "column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                        "line"), (object)409, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                               "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
                                                            }));
        }
    }
}
/// <summary>
/// Like the start-bid handler, it holds no instance state. The one instance bound to a private Var
/// serves every call that Advance routes here when :next-act is :declare-dealer.
/// </summary>
public class AdvanceDeclareDealer : clojure.lang.AFunction
{
    /// <summary>
    /// These three keywords name the entries this handler adds to :summary. DealerGiveUp is
    /// interned with a trailing question mark, so readers of the summary must look up
    /// :dealer-give-up?, not :dealer-give-up.
    /// </summary>
    internal static clojure.lang.Keyword DealerPos;

    internal static clojure.lang.Keyword DealerGiveUp;

    internal static clojure.lang.Keyword DealerBid;

    /// <summary>
    /// :boss and :boss-bid are only read here and stay in the returned state. Because :boss is
    /// kept, EndPhasePredicate can see it after :next-act has been removed.
    /// </summary>
    internal static clojure.lang.Keyword Boss;

    internal static clojure.lang.Keyword BossBid;

    internal static clojure.lang.Keyword NextPos;

    internal static clojure.lang.Keyword Summary;

    internal static clojure.lang.Keyword NextAct;
    /// <summary>
    /// These are read through getRawRoot on each call. merge is passed as a value to update rather
    /// than called directly, so update applies it to the current :summary value and stores the
    /// result back under :summary.
    /// </summary>
    internal static clojure.lang.Var MergeFn;

    internal static clojure.lang.Var UpdateFn;

    internal static clojure.lang.Var AssocFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var DissocFn;

    internal static clojure.lang.Var IsSeqFn;
    /// <summary>
    /// Fills the fields once, before first use. :boss, :boss-bid and :next-act are interned again
    /// here under the same names AdvanceBid uses, so this handler finds exactly the keys that
    /// AdvanceBid wrote.
    /// </summary>
    static AdvanceDeclareDealer()
    {
        DealerPos = clojure.lang.Keyword.intern(
             (string)null, "dealer-pos");
        DealerGiveUp = clojure.lang.Keyword.intern(
             (string)null, "dealer-give-up?");
        DealerBid = clojure.lang.Keyword.intern(
             (string)null, "dealer-bid");
        Boss = clojure.lang.Keyword.intern(
             (string)null, "boss");
        BossBid = clojure.lang.Keyword.intern(
             (string)null, "boss-bid");
        NextPos = clojure.lang.Keyword.intern(
             (string)null, "next-pos");
        Summary = clojure.lang.Keyword.intern(
             (string)null, "summary");
        NextAct = clojure.lang.Keyword.intern(
             (string)null, "next-act");
        MergeFn = clojure.lang.RT.var(
             "clojure.core", "merge");
        UpdateFn = clojure.lang.RT.var(
             "clojure.core", "update");
        AssocFn = clojure.lang.RT.var(
             "clojure.core", "assoc");
        SeqFn = clojure.lang.RT.var(
             "clojure.core", "seq");
        DissocFn = clojure.lang.RT.var(
             "clojure.core", "dissoc");
        IsSeqFn = clojure.lang.RT.var(
             "clojure.core", "seq?");
    }
    /// <summary>
    /// No fields are set. Every input comes from the state argument, and the move argument is never
    /// read.
    /// </summary>
    public AdvanceDeclareDealer() { }
    /// <summary>
    /// This handles the :declare-dealer action that AdvanceBid sets once bidding ends. It copies
    /// the winner into :summary and gives the turn to the winner.
    /// </summary>
    public override object invoke(object p__54263, object _move)
    { 
        object p__54261 = p__54263; 
        // This is the same seq-to-map step as in the start-bid handler. A list of alternating keys
        // and values becomes a hash map, and a map is used as it is.
        object G__54262 = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(p__54261);
        object map__54263 = (G__54262 is bool ? (bool)G__54262 : G__54262 != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((clojure.lang.ISeq)p__54261)) : p__54261;
        object state = map__54263;
        // The winner is read from :boss and :boss-bid, which AdvanceBid wrote. If they are
        // missing, nil is stored in :next-pos and in the summary.
        object dealer_pos = clojure.lang.RT.get(
                              map__54263,
                              Boss);
        // dealer_bid is copied into :summary as :dealer-bid. When AdvanceBid used its fallback,
        // this equals :maximum-bid. Otherwise it is the point of the last record that has one.
        object dealer_bid = clojure.lang.RT.get(
                              map__54263,
                              BossBid);
        // The steps run in this order: remove :next-act, then set :next-pos to the dealer, then
        // merge into :summary. Removing :next-act is what lets EndPhasePredicate report the phase
        // as finished. :dealer-give-up? is always written as false here.
        return ((clojure.lang.IFn)UpdateFn.getRawRoot()).invoke(((clojure.lang.IFn)AssocFn.getRawRoot()).invoke(((clojure.lang.IFn)DissocFn.getRawRoot()).invoke(
                                                                                                       state, NextAct),
                                                                                                   NextPos, dealer_pos), (object)Summary, MergeFn.getRawRoot(), (object)(clojure.lang.APersistentMap)
                                                                                                                                                                  clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                      new object[]
                                                                                                                                                                      {
                                                                                                                                                                      DealerPos, dealer_pos, DealerBid, dealer_bid, DealerGiveUp, Magic
                                                                                                                                                                                                         .Constants.False
                                                                                                                                                                      }));
    }

    /// <summary>
    /// Accepts two arguments only, the state and the move. Since the move is never read, any move
    /// value gives the same result for a given state.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 2)
            return false;

        return true;
    }
}
namespace nornerio.eqw
{
    /// <summary>
    /// Installs AdvanceDeclareDealer in the Var that Advance's AdvanceDeclareDealerFn field refers
    /// to.
    /// </summary>
    public static class bidding_expr_48
    {
        public static void eval()
        {
            clojure.lang.Var V54264;
            // Until the bindRoot below runs, a :declare-dealer dispatch from Advance would invoke
            // an unbound Var and throw.
            V54264 = clojure.lang.RT.var("nornerio.eqw.bidding", "advance-declare-dealer");

            V54264.bindRoot(new AdvanceDeclareDealer());

            // The metadata marks the Var private. It records an arglist that destructures only
            // :boss and :boss-bid from the state, plus the unused move, along with a doc string
            // and source location entries.
            V54264.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(
                                                            new object[]
                                                            {clojure.lang.Keyword.intern("private"), Magic.Constants.True, clojure.lang.Keyword.intern("arglists"), clojure.lang.PersistentList
                                                                                                                                                                     .create((System.Collections.IList)new object[]
                                                                                                                                                                                                       {
                                                                                                                                                                                                       (clojure.lang.APersistentVector)
                                                                                                                                                                                                       clojure.lang.RT.vector(
                                                                                                                                                                                                           new object[]
                                                                                                                                                                                                           {
                                                                                                                                                                                                           (clojure.lang.APersistentMap)
                                                                                                                                                                                                           clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                               new object[]
                                                                                                                                                                                                               {
                                                                                                                                                                                                               clojure.lang.Keyword.intern(
                                                                                                                                                                                                               "keys"), (clojure.lang.APersistentVector)
                                                                                                                                                                                                                        clojure.lang.RT.vector(
                                                                                                                                                                                                                            new object[]
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                            clojure.lang.Symbol.intern(
                                                                                                                                                                                                                               "boss"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                "boss-bid")
                                                                                                                                                                                                                            }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                               "as"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                  "state")
                                                                                                                                                                                                               }), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                  "_move")
                                                                                                                                                                                                           })
                                                                                                                                                                                                       }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                "doc"), "写入 summary，清除 :next-act", clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                         "source-span"), (clojure.lang.APersistentMap)
                                                                                                                                                                                                                                                                                         clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                                                                                             new object[]
                                                                                                                                                                                                                                                                                             {
                                                                                                                                                                                                                                                                                             clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                "start-line"), (object)429, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                           "start-column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                          "end-line"), (object)435, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                        "end-column"), (object)95
                                                                                                                                                                                                                                                                                             }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                  "column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                        "line"), (object)429, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                               "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
                                                            }));
        }
    }
}
/// <summary>
/// This is the predicate for filtering bid records. It is true when the second element of a record,
/// the point, is not nil. A point of false still counts as present, because some? only rejects nil.
/// </summary>
public class SecondIsPresent : clojure.lang.AFunction, Magic.Function<bool, object>
{
    /// <summary>
    /// second on a [pos point] record gives the point. On a record with fewer than two items it
    /// gives nil, so that record is filtered out as having no point.
    /// </summary>
    internal static clojure.lang.Var SecondFn;

    internal static clojure.lang.Var SomeFn;
    /// <summary>
    /// Runs once and only looks up the two Vars. The predicate reads their roots on every test.
    /// </summary>
    static SecondIsPresent()
    {
        SecondFn = clojure.lang.RT.var(
             "clojure.core", "second");
        SomeFn = clojure.lang.RT.var(
             "clojure.core", "some?");
    }
    /// <summary>
    /// Holds no state. AdvanceBid makes a new instance each time it filters, and any instance gives
    /// the same answers.
    /// </summary>
    public SecondIsPresent() { }
    /// <summary>
    /// invokeTyped gives callers that use the Magic.Function&lt;bool, object&gt; interface an
    /// unboxed bool. The invoke override below wraps the same answer for generic callers.
    /// </summary>
    public bool invokeTyped(object p1)
    { 
        // Example: the record [2 2] gives point 2 and so true, while [1 nil] gives nil and so
        // false.
        object G__54265 = ((clojure.lang.IFn)SomeFn.getRawRoot()).invoke(((clojure.lang.IFn)SecondFn.getRawRoot()).invoke(p1));
        // some? returns a boolean, so the first branch of this cast is the one taken. The null
        // test only covers a non-boolean result.
        return G__54265 is bool ? (bool)G__54265 : G__54265 != null;
    }

    public override object invoke(object p1)
    {
        // filter in AdvanceBid calls this object form. The boxed True or False is what filter
        // tests to keep or drop each record.
        return invokeTyped(p1) ? Magic.Constants.True : Magic.Constants.False;
    }

    /// <summary>
    /// Only one-argument calls are accepted, which matches filter, since it passes exactly one
    /// record at a time.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;

        return true;
    }
}
/// <summary>
/// Handles every move that Advance does not route elsewhere, meaning any state whose :next-act is
/// neither :declare-dealer nor :declare-start-bid. Each call appends one record and then either
/// names the next bidder or fixes the winner.
/// </summary>
public class AdvanceBid : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword Boss;

    internal static clojure.lang.Keyword BossBid;

    internal static clojure.lang.Keyword NextPos;

    /// <summary>
    /// :admin-pos is read only when bidding ends, and its value becomes :next-pos. A missing
    /// :admin-pos leaves :next-pos nil.
    /// </summary>
    internal static clojure.lang.Keyword AdminPos;

    internal static clojure.lang.Keyword Pos;

    internal static clojure.lang.Keyword MaximumBid;

    internal static clojure.lang.Keyword BidRecords;

    internal static clojure.lang.Keyword NextAct;

    internal static clojure.lang.Keyword Point;

    internal static clojure.lang.Keyword DeclareDealer;
    /// <summary>
    /// bidding-ends? and next-bid-pos are looked up in nornerio.eqw.bidding when called. Only the
    /// truthiness of bidding-ends? matters, and the value next-bid-pos returns is stored as
    /// :next-pos without checks.
    /// </summary>
    internal static clojure.lang.Var NthFn;

    internal static clojure.lang.Var BiddingEndsFn;

    internal static clojure.lang.Var MergeFn;

    internal static clojure.lang.Var SecondFn;

    internal static clojure.lang.Var FfirstFn;

    internal static clojure.lang.Var UpdateFn;

    internal static clojure.lang.Var LastFn;

    internal static clojure.lang.Var SomeFn;

    internal static clojure.lang.Var AssocFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var NextBidPosFn;

    internal static clojure.lang.Var FilterFn;

    internal static clojure.lang.Var IsSeqFn;

    internal static clojure.lang.Var ConjFn;
    /// <summary>
    /// Fills the keyword and Var fields once, before first use, so invoke can read them without
    /// further setup.
    /// </summary>
    static AdvanceBid()
    {
        Boss = clojure.lang.Keyword.intern(
             (string)null, "boss");
        BossBid = clojure.lang.Keyword.intern(
             (string)null, "boss-bid");
        NextPos = clojure.lang.Keyword.intern(
             (string)null, "next-pos");
        AdminPos = clojure.lang.Keyword.intern(
             (string)null, "admin-pos");
        Pos = clojure.lang.Keyword.intern(
             (string)null, "pos");
        MaximumBid = clojure.lang.Keyword.intern(
             (string)null, "maximum-bid");
        BidRecords = clojure.lang.Keyword.intern(
             (string)null, "bid-records");
        NextAct = clojure.lang.Keyword.intern(
             (string)null, "next-act");
        Point = clojure.lang.Keyword.intern(
             (string)null, "point");
        DeclareDealer = clojure.lang.Keyword.intern(
             (string)null, "declare-dealer");
        NthFn = clojure.lang.RT.var(
             "clojure.core", "nth");
        BiddingEndsFn = clojure.lang.RT.var(
             "nornerio.eqw.bidding", "bidding-ends?");
        MergeFn = clojure.lang.RT.var(
             "clojure.core", "merge");
        SecondFn = clojure.lang.RT.var(
             "clojure.core", "second");
        FfirstFn = clojure.lang.RT.var(
             "clojure.core", "ffirst");
        UpdateFn = clojure.lang.RT.var(
             "clojure.core", "update");
        LastFn = clojure.lang.RT.var(
             "clojure.core", "last");
        SomeFn = clojure.lang.RT.var(
             "clojure.core", "some?");
        AssocFn = clojure.lang.RT.var(
             "clojure.core", "assoc");
        SeqFn = clojure.lang.RT.var(
             "clojure.core", "seq");
        NextBidPosFn = clojure.lang.RT.var(
             "nornerio.eqw.bidding", "next-bid-pos");
        FilterFn = clojure.lang.RT.var(
             "clojure.core", "filter");
        IsSeqFn = clojure.lang.RT.var(
             "clojure.core", "seq?");
        ConjFn = clojure.lang.RT.var(
             "clojure.core", "conj");
    }
    /// <summary>
    /// No fields are set. All inputs come from the two arguments of each call.
    /// </summary>
    public AdvanceBid() { }
    /// <summary>
    /// This adds one bid, given as a {:pos :point} record, to the game state. The bid is stored as
    /// a [pos point] pair at the end of :bid-records. The function then either passes the turn on
    /// or fixes the winner.
    /// </summary>
    public override object invoke(object p__54281, object p__54282)
    { 
        object p__54279 = p__54281; 
        object G__54280 = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(p__54279);
        // The state goes through the seq-to-map step, so it may arrive as a map or as a list of
        // alternating keys and values.
        object map__54281 = (G__54280 is bool ? (bool)G__54280 : G__54280 != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((clojure.lang.ISeq)p__54279)) : p__54279;
        object state = map__54281;
        // maximum_bid is used only in the fallback when no record has a point. It is read before
        // the new record is added, which changes nothing, because adding a record leaves
        // :maximum-bid as it was.
        object maximum_bid = clojure.lang.RT.get(
                               map__54281,
                               MaximumBid);
        object p__54275 = p__54282; 
        object G__54276 = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(p__54275);
        // The move goes through the same seq-to-map step. A bid may therefore come as a map {:pos
        // 1 :point 2} or as a list (:pos 1 :point 2), and other keys in it are ignored.
        object map__54282 = (G__54276 is bool ? (bool)G__54276 : G__54276 != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((clojure.lang.ISeq)p__54275)) : p__54275;
        object bid_record = map__54282;
        // A missing :pos gives nil in the record. The position is stored as given and is not
        // checked against any turn order here.
        object pos = clojure.lang.RT.get(
                       map__54282,
                       Pos);
        // A missing :point and an explicit nil both leave a nil point, which SecondIsPresent later
        // treats as no bid.
        object point = clojure.lang.RT.get(
                         map__54282,
                         Point);
        // Records are kept as [pos point] vectors so that later code can read the position with
        // ffirst/nth 0 and the point with second/nth 1. A nil point is stored as it is.
        clojure.lang.APersistentVector record = (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]
                                                                                                       {pos, point});
        // bidding-ends? and the winner search below see the state that already includes this bid,
        // so the bid that closes the bidding is counted.
        object move_state = ((clojure.lang.IFn)UpdateFn.getRawRoot()).invoke(
                              state, BidRecords,
                              ConjFn.getRawRoot(), record);
        object p__54269 = move_state; 
        object G__54270 = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(p__54269);
        // move_state is already a map, because update returns one, so this seq? check is false and
        // map__54283 is move_state itself. Appending keeps the oldest bid first only when
        // :bid-records is a vector; conj on a list or on nil puts the new record at the front.
        object map__54283 = (G__54270 is bool ? (bool)G__54270 : G__54270 != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((clojure.lang.ISeq)p__54269)) : p__54269;
        object move_state_map = map__54283;
        // records includes the bid just added. For example, with an empty vector before, it is
        // [[pos point]].
        object records = clojure.lang.RT.get(
                           map__54283,
                           BidRecords);
        // bidding-ends? receives the whole updated state, not just the records, so its decision
        // can depend on any key in the state.
        object G__54271 = ((clojure.lang.IFn)BiddingEndsFn.getRawRoot()).invoke((object)move_state_map);
        object ret;

        // Either falsy value from bidding-ends?, nil or false, keeps bidding open. Any other
        // value, even 0, closes it.
        if (!(G__54271 is bool ? (bool)G__54271 : G__54271 != null))
        {
            // While bidding continues, only :next-pos changes. :boss is not set, so
            // EndPhasePredicate stays false.
            ret = ((clojure.lang.IFn)AssocFn.getRawRoot()).invoke(move_state_map, 
                NextPos, ((clojure.lang.IFn)NextBidPosFn.getRawRoot()).invoke(move_state_map));
        }
        else 
        {
            // The winner is the last record whose point is not nil. Example: records [[0 1] [1
            // nil] [2 2] [0 nil]] give [2 2], position 2 with bid 2.
            object max_bid = ((clojure.lang.IFn)LastFn.getRawRoot()).invoke(((clojure.lang.IFn)FilterFn.getRawRoot()).invoke(new SecondIsPresent(), records));
            // max_bid is nil only when no record has a point, because each record kept by the
            // filter is a non-nil vector. That nil is what selects the fallback below.
            object max_bid_check = max_bid;
            // If no record has a point, the winner is the position of the first record, with
            // :maximum-bid as the bid. Example: [[1 nil] [2 nil]] with maximum 3 gives [1 3]. With
            // no records at all, the position is nil.
            object max_bid_record = (max_bid is bool ? (bool)max_bid_check : max_bid_check != null) ? max_bid : (clojure.lang.APersistentVector)clojure.lang.RT
                                                                                                                  .vector(new object[]
                                                                                                                          {((clojure.lang.IFn)FfirstFn.getRawRoot()).invoke(records), maximum_bid});
            // nth is called with a default of nil, so a shorter record gives nil instead of
            // throwing.
            object boss = ((clojure.lang.IFn)NthFn.getRawRoot()).invoke(max_bid_record, (object)0L, (object)null);
            // For the winner [2 2], boss is 2 and boss_bid is 2. For the fallback [1 3], boss is 1
            // and boss_bid is 3, the maximum.
            object boss_bid = ((clojure.lang.IFn)NthFn.getRawRoot()).invoke(max_bid_record, (object)1L, (object)null);
            // Setting :next-act to :declare-dealer makes Advance send the next move to
            // AdvanceDeclareDealer. :next-pos moves to :admin-pos, looked up in the state.
            object dealer_record = ((clojure.lang.IFn)MergeFn.getRawRoot()).invoke(move_state_map, 
                (object)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                              new object[]
                              {
                              Boss, boss, NextPos, ((clojure.lang.IFn)AdminPos).invoke(move_state_map), BossBid, boss_bid, NextAct, DeclareDealer
                              }));
            // The merge overrides any earlier :boss, :boss-bid, :next-pos and :next-act, and keeps
            // every other key, including the full :bid-records. When boss is nil, as with no
            // records at all, :boss is written as nil, so EndPhasePredicate stays false even after
            // the dealer step.
            ret = dealer_record;
        }
        // Returns a new state in both branches. The state passed in is not changed, because
        // update, assoc and merge build new persistent maps.
        return ret;
    }

    /// <summary>
    /// Accepts two arguments only. Unlike the other handlers, this one reads the move, which must
    /// be the {:pos :point} bid.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 2)
            return false;

        return true;
    }
}
namespace nornerio.eqw
{
    public static class bidding_expr_49
    {
        public static void eval()
        {
            clojure.lang.Var V54273;
            V54273 = clojure.lang.RT.var("nornerio.eqw.bidding", "advance-bid");

            V54273.bindRoot(new AdvanceBid());

            V54273.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(
                                                            new object[]
                                                            {clojure.lang.Keyword.intern("private"), Magic.Constants.True, clojure.lang.Keyword.intern("arglists"), clojure.lang.PersistentList
                                                                                                                                                                     .create((System.Collections.IList)new object[] { (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { (clojure.lang.APersistentMap)
                                                                                                                                                                                                                                                                                            clojure.lang.RT
                                                                                                                                                                                                                                                                                                .mapUniqueKeys(
                                                                                                                                                                                                                                                                                                    new object[]
                                                                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                                                                    clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                       "keys"), (clojure.lang.APersistentVector)
                                                                                                                                                                                                                                                                                                                clojure.lang.RT
                                                                                                                                                                                                                                                                                                                    .vector(
                                                                                                                                                                                                                                                                                                                        new object[]
                                                                                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                                                                                        clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                                                                           "maximum-bid")
                                                                                                                                                                                                                                                                                                                        }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                            "as"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                                                                                                               "state")
                                                                                                                                                                                                                                                                                                    }), (clojure.lang.APersistentMap)
                                                                                                                                                                                                                                                                                            clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                                                                                                new object[]
                                                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                                                clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                "keys"), (clojure.lang.APersistentVector)
                                                                                                                                                                                                                                                                                                         clojure.lang.RT.vector(
                                                                                                                                                                                                                                                                                                             new object[]
                                                                                                                                                                                                                                                                                                             {
                                                                                                                                                                                                                                                                                                             clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                                                                "pos"), clojure.lang.Symbol.intern(
                                                                                                                                                                                                                                                                                                                                  "point")
                                                                                                                                                                                                                                                                                                             })
                                                                                                                                                                                                                                                                                                }) }) }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                         "doc"), "用牌局状态 `state`, 和新的叫分记录 `bid-record`, 计算返回一个新的牌局状态.\n   牌局状态中如果出现 `:boss` 这个值, 说明叫分已经结束。每个叫分记录以追加方式保存在 `:bid-records` 中", clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                              "source-span"), (clojure.lang.APersistentMap)
                                                                                                                                                                                                                                                                                                                                                                                                                              clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                                                                                                                                                                                                                                  new object[]
                                                                                                                                                                                                                                                                                                                                                                                                                                  {
                                                                                                                                                                                                                                                                                                                                                                                                                                  clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                     "start-line"), (object)437, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                                                "start-column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                               "end-line"), (object)452, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                             "end-column"), (object)54
                                                                                                                                                                                                                                                                                                                                                                                                                                  }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                                       "column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                                                             "line"), (object)437, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                    "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
                                                            }));
        }
    }
}
/// <summary>
/// Bound to the public Var advance. The three handlers it dispatches to are private Vars, reached
/// here through the static Var fields.
/// </summary>
public class Advance : clojure.lang.AFunction
{
    /// <summary>
    /// Each keyword field holds the interned object, which is what makes the == tests in invoke
    /// match a :next-act value written anywhere else in the process.
    /// </summary>
    internal static clojure.lang.Keyword DeclareStartBid;

    internal static clojure.lang.Keyword NextAct;

    internal static clojure.lang.Keyword DeclareDealer;
    /// <summary>
    /// Each field is a Var read at call time. Advance therefore uses whichever function the
    /// matching eval step bound, and it throws if that step has not run.
    /// </summary>
    internal static clojure.lang.Var AdvanceBidFn;

    internal static clojure.lang.Var AdvanceDeclareDealerFn;

    internal static clojure.lang.Var AdvanceDeclareStartBidFn;
    /// <summary>
    /// Runs once before first use and only interns the keywords and looks up the three handler
    /// Vars. None of the handler Vars needs to be bound at this point.
    /// </summary>
    static Advance()
    {
        DeclareStartBid = clojure.lang.Keyword.intern(
             (string)null, "declare-start-bid");
        NextAct = clojure.lang.Keyword.intern(
             (string)null, "next-act");
        DeclareDealer = clojure.lang.Keyword.intern(
             (string)null, "declare-dealer");
        AdvanceBidFn = clojure.lang.RT.var(
             "nornerio.eqw.bidding", "advance-bid");
        AdvanceDeclareDealerFn = clojure.lang.RT.var(
             "nornerio.eqw.bidding", "advance-declare-dealer");
        AdvanceDeclareStartBidFn = clojure.lang.RT.var(
             "nornerio.eqw.bidding", "advance-declare-start-bid");
    }
    public Advance() { }
    /// <summary>
    /// This is the entry point for every move in the bidding phase. It dispatches on :next-act.
    /// </summary>
    public override object invoke(object state, object move)
    { 
        // The state is passed on to the chosen handler unchanged and is not converted from a seq
        // here. A seq-form state therefore yields nil for :next-act and goes to advance-bid, which
        // converts it itself.
        object G__54283 = ((clojure.lang.IFn)NextAct).invoke(state);
        object ret;

        // The comparison checks reference identity. This works because keywords are interned, so
        // equal keywords are the same object. Any other value, including nil, falls through to
        // advance-bid.
        if (G__54283 == (object)DeclareDealer)
        {
            // This branch is taken once AdvanceBid has set :next-act to :declare-dealer. The
            // handler ignores the move passed in.
            ret = ((clojure.lang.IFn)AdvanceDeclareDealerFn.getRawRoot()).invoke(state, move);
        }
        else if (G__54283 == (object)DeclareStartBid)
        {
            // This branch is taken when the state carries :declare-start-bid. The handler removes
            // :next-act, so the following call falls through to advance-bid.
            ret = ((clojure.lang.IFn)AdvanceDeclareStartBidFn.getRawRoot()).invoke(state, move);
        }
        else
        {
            // The default path handles an ordinary bid, so the move must then be the {:pos :point}
            // record.
            ret = ((clojure.lang.IFn)AdvanceBidFn.getRawRoot()).invoke(state, move);
        }
        return ret;
    }

    /// <summary>
    /// Accepts two arguments, the state and the move, and passes both unchanged to whichever
    /// handler it selects.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 2)
            return false;

        return true;
    }
}
namespace nornerio.eqw
{
    /// <summary>
    /// Binds advance, the entry point. Its metadata has no :private entry, unlike the handler Vars,
    /// so it is visible from other namespaces.
    /// </summary>
    public static class bidding_expr_50
    {
        public static void eval()
        {
            clojure.lang.Var V54289;
            V54289 = clojure.lang.RT.var("nornerio.eqw.bidding", "advance");

            // After this runs, callers of the advance Var reach this instance. Each dispatch still
            // needs the three handler Vars to be bound by their own eval steps.
            V54289.bindRoot(new Advance());

            // The metadata records an arglist of state and move, a doc string and source location
            // entries. None of it affects dispatch.
            V54289.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(
                                                            new object[]
                                                            {clojure.lang.Keyword.intern("arglists"), clojure.lang.PersistentList
                                                                                                          .create((System.Collections.IList)new object[] { (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern("state"), clojure.lang.Symbol
                                                                                                                                                                                                                                                                        .intern("move") }) }), clojure.lang.Keyword.intern("doc"), "用牌局状态 `state`, 和新的叫分记录 `bid-record`, 计算返回一个新的牌局状态.\n   :declare-start-bid 行内行动时，计算 bid-multipliers 写入 summary。\n   :declare-dealer 行内行动时，校验庄家信息并写入 summary。", clojure.lang.Keyword.intern("source-span"), (clojure.lang.APersistentMap)
                                                                                                                                                                                                                                                                                                     clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                                                                                                         new object[]
                                                                                                                                                                                                                                                                                                         {
                                                                                                                                                                                                                                                                                                         clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                            "start-line"), (object)454, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                       "start-column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                      "end-line"), (object)462, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                    "end-column"), (object)31
                                                                                                                                                                                                                                                                                                         }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                              "column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                    "line"), (object)454, clojure.lang.Keyword
                                                                                                                                                                                                                                                                                                                                                                              .intern(
                                                                                                                                                                                                                                                                                                                                                                                  "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
                                                            }));
        }
    }

    /// <summary>
    /// The eval method here has an empty body, so calling it binds no Var and changes nothing.
    /// </summary>
    public static class bidding_expr_51
    {
        public static void eval()
        {
        }
    }
}
/// <summary>
/// This reports whether the phase has ended. It is true only when :boss is truthy and :next-act is
/// nil or false. Right after bidding ends, :next-act is still :declare-dealer, so this stays false
/// until AdvanceDeclareDealer clears it.
/// </summary>
public class EndPhasePredicate : clojure.lang.AFunction, Magic.Function<bool, object>
{
    /// <summary>
    /// Both keywords are only read. This predicate never changes the state.
    /// </summary>
    internal static clojure.lang.Keyword Boss;

    internal static clojure.lang.Keyword NextAct;
    internal static clojure.lang.Var NotFn;
    static EndPhasePredicate()
    {
        Boss = clojure.lang.Keyword.intern(
             (string)null, "boss");
        NextAct = clojure.lang.Keyword.intern(
             (string)null, "next-act");
        NotFn = clojure.lang.RT.var(
             "clojure.core", "not");
    }
    public EndPhasePredicate() { }
    /// <summary>
    /// Example: {:boss 2 :next-act :declare-dealer} gives false. The same state without :next-act,
    /// as AdvanceDeclareDealer returns it, gives true. A state whose :boss is nil gives false at
    /// once.
    /// </summary>
    public bool invokeTyped(object state)
    { 
        // booleanCast treats only nil and false as false, so a :boss of 0 still counts as a
        // dealer.
        bool has_boss = clojure.lang.RT.booleanCast(((clojure.lang.IFn)Boss).invoke(state));
        bool G__54291;
        // The check short-circuits like "and". When there is no boss, :next-act is never read.
        if (!has_boss)
        {
            G__54291 = has_boss;
        }
        else
        {
            object next_act = ((clojure.lang.IFn)NextAct).invoke(state);
            // A :next-act of false counts as cleared, the same as nil or an absent key.
            G__54291 = !(next_act is bool ? (bool)next_act : next_act != null);
        }
        return G__54291;
    }

    /// <summary>
    /// Callers using the generic IFn path get the boxed True or False. Typed callers can use
    /// invokeTyped for the unboxed bool.
    /// </summary>
    public override object invoke(object state)
    {
        return invokeTyped(state) ? Magic.Constants.True : Magic.Constants.False;
    }

    /// <summary>
    /// Accepts one argument, the state. No move is needed to decide whether the phase has ended.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;

        return true;
    }
}
namespace nornerio.eqw
{
    /// <summary>
    /// Installs EndPhasePredicate in the Var end-phase?, which is public, since its metadata has no
    /// :private entry.
    /// </summary>
    public static class bidding_expr_52
    {
        public static void eval()
        {
            clojure.lang.Var V54292;
            // RT.var interns end-phase? in nornerio.eqw.bidding, creating the Var if it is absent.
            V54292 = clojure.lang.RT.var("nornerio.eqw.bidding", "end-phase?");

            // Until this bindRoot runs, invoking end-phase? throws, because its root is unbound.
            V54292.bindRoot(new EndPhasePredicate());

            // The metadata records an arglist of state alone, a doc string and source location
            // entries. None of it affects the result.
            V54292.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(
                                                            new object[]
                                                            {clojure.lang.Keyword.intern("arglists"), clojure.lang.PersistentList
                                                                                                          .create((System.Collections.IList)new object[] { (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol
                                                                                                                                                                                                                               .intern(
                                                                                                                                                                                                                                   "state") }) }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                   "doc"), "阶段是否结束。叫分确定庄家且 :declare-dealer 行内行动已处理完毕。", clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                             "source-span"), (clojure.lang.APersistentMap)
                                                                                                                                                                                                                                                                                                                                             clojure.lang.RT.mapUniqueKeys(
                                                                                                                                                                                                                                                                                                                                                 new object[]
                                                                                                                                                                                                                                                                                                                                                 {
                                                                                                                                                                                                                                                                                                                                                 clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                    "start-line"), (object)512, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                               "start-column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                              "end-line"), (object)516, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                            "end-column"), (object)33
                                                                                                                                                                                                                                                                                                                                                 }), clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                      "column"), (object)2, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                            "line"), (object)512, clojure.lang.Keyword.intern(
                                                                                                                                                                                                                                                                                                                                                                                                                                                   "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
                                                            }));
        }
    }

    /// <summary>
    /// The eval method here has an empty body, so running it has no effect on any Var.
    /// </summary>
    public static class bidding_expr_53
    {
        public static void eval()
        {
        }
    }
}
/// <summary>
/// This returns its argument, or Fallback when the argument is nil or false. A false argument is
/// replaced as well, not only nil.
/// </summary>
public class OrDefault : clojure.lang.AFunction
{
    /// <summary>
    /// Fallback is set on the instance after construction. It is null until then, so an unset
    /// Fallback makes a falsy input return null.
    /// </summary>
    internal object Fallback;
    public OrDefault() { }
    /// <summary>
    /// Example: with Fallback set to 0, invoke(5) returns 5, invoke(null) returns 0 and
    /// invoke(false) returns 0. An input of 0 is truthy and comes back unchanged.
    /// </summary>
    public override object invoke(object p__54294)
    { 
        object G__54296 = p__54294;
        object ret;

        // A boxed bool is tested by its value and anything else by null, so false and nil both
        // take the Fallback branch.
        if (G__54296 is bool ? (bool)G__54296 : G__54296 != null)
        {
            ret = G__54296;
        }
        else
        {
            ret = Fallback;
        }
        return ret;
    }

    /// <summary>
    /// Accepts one argument only. The fallback comes from the field, not from a second argument.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;

        return true;
    }
}
