/*
 * Registers :stage and :tournament methods on the setup-game multimethod of
 * norsavel.game-protocols.game, and supplies the function objects behind them. A stage setup turns
 * its properties into a map, has generate-brackets split the players by nb-players, maps a match
 * factory holding the sub-properties over those brackets, and wraps the result with ->Stage. A
 * tournament setup sets up only the first entry of :stages and hands it, with the property map, to
 * ->Tournament. WinnerAssigner takes a match's winner, finds the entry after that match in a stage
 * sequence by :id, gives it the winner as :players and sets it up again. The rest build Tournament
 * records and read their stage or properties fields for keyword lookups.
 */
using System;
using System.Collections;
using clojure.lang;

namespace norsavel.meta_game {
    
    public static class tournament_expr_4 {
        
        /// <summary>
        /// Adds StageDispatchFn under the :stage dispatch value; until this runs, this code gives
        /// setup-game no :stage method.
        /// </summary>
        public static void eval() {
            ((MultiFn)RT.var("norsavel.game-protocols.game", "setup-game").getRawRoot()).addMethod(Keyword.intern(null, "stage"), new StageDispatchFn());
        }
    }
}

public class StageDispatchFn : AFunction {
    
    internal static Keyword SubPropertiesKey;
    
    internal static Keyword StartLineKey;
    
    internal static Keyword SourceSpanKey;
    
    internal static Keyword EndColumnKey;
    
    internal static Keyword NbPlayersKey;
    
    internal static Keyword ColumnKey;
    
    internal static Keyword LineKey;
    
    internal static Keyword IdKey;
    
    internal static Keyword EndLineKey;
    
    internal static Keyword StartColumnKey;
    
    internal static Keyword PlayersKey;
    
    internal static Var SetupGameVar;
    
    internal static Var NthVar;
    
    internal static Var MatchCtorVar;
    
    internal static Var StageCtorVar;
    
    internal static Var SeqVar;
    
    internal static Var MapVar;
    
    internal static Var SeqPredVar;
    
    internal static Var VecVar;
    
    internal static Var GenerateBracketsVar;
    
    /// <summary>
    /// Vars are resolved once here, but invoke reads getRawRoot on every call, so a later change to
    /// a var's root is still picked up.
    /// </summary>
    static StageDispatchFn() {
        SubPropertiesKey = Keyword.intern(null, "sub-properties");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        NbPlayersKey = Keyword.intern(null, "nb-players");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        IdKey = Keyword.intern(null, "id");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        PlayersKey = Keyword.intern(null, "players");
        SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
        NthVar = RT.var("clojure.core", "nth");
        MatchCtorVar = RT.var("norsavel.meta-game.tournament", "->Match");
        StageCtorVar = RT.var("norsavel.meta-game.tournament", "->Stage");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        SeqPredVar = RT.var("clojure.core", "seq?");
        VecVar = RT.var("clojure.core", "vec");
        GenerateBracketsVar = RT.var("norsavel.meta-game.tournament", "generate-brackets");
    }
    
    public StageDispatchFn() {
    }
    
    /// <summary>
    /// setup-game :stage: the stage's players split into brackets of nb-players, each a match of
    /// its own game set up from the stage's sub-properties.
    /// </summary>
    public override object invoke(object properties) {
        // A seq is read as alternating keys and values, so (:id 1 :players [a b]) becomes {:id 1,
        // :players [a b]}; a map or any other value is used as is. Only nil or false from seq?
        // counts as false.
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(properties);
        object stageMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)properties)) : properties;
        object id = RT.get(stageMap, IdKey);
        object players = RT.get(stageMap, PlayersKey);
        // The factory is mapped once over each bracket, and every match gets the same
        // sub-properties as its game.
        MatchFactoryFunction match = new MatchFactoryFunction();
        match.game = RT.get(stageMap, SubPropertiesKey);
        object brackets = ((IFn)GenerateBracketsVar.getRawRoot()).invoke(players, RT.get(stageMap, NbPlayersKey));
        // vec realizes the lazy map, so every match is built during setup. ->Stage receives the
        // properties exactly as passed in, not the normalized map.
        return ((IFn)StageCtorVar.getRawRoot()).invoke(id, players, ((IFn)VecVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(match, brackets)), properties);
    }
    /// <summary>
    /// Only one argument is accepted.
    /// </summary>
    public override bool HasArity(int m) {
        if ((m == 1)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Predicate that is true while an item's :id differs from the :id of ReferenceItem. WinnerAssigner
/// uses it with drop-while to skip ahead to the matching item.
/// </summary>
public class ReferenceIdFilter : AFunction, Magic.Function<bool, object> {
    
    internal static Keyword IdKey;
    
    internal static Var NotEqualVar;
    
    /// <summary>
    /// Must be set before the filter is invoked. If it is nil, its :id is nil, so the filter
    /// compares every item's :id against nil.
    /// </summary>
    internal object ReferenceItem;
    
    static ReferenceIdFilter() {
        IdKey = Keyword.intern(null, "id");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
    
    public ReferenceIdFilter() {
    }
    
    public override object invoke(object m) {
        return invokeTyped(m) ? Magic.Constants.True : Magic.Constants.False;
    }
    
    public virtual bool invokeTyped(object m) {
        object ret = ((IFn)NotEqualVar.getRawRoot()).invoke(((IFn)IdKey).invoke(ReferenceItem), ((IFn)IdKey).invoke(m));
        // not= returns a Boolean, which is unboxed here. Any other result follows Clojure
        // truthiness, where only nil or false is false.
        return (ret is bool) ? (bool)ret : ret != null;
    }
    
    public override bool HasArity(int m) {
        if ((m == 1)) {
            return true;
        }
        return false;
    }
}

public class WinnerAssigner : AFunction {
    
    internal static Keyword IdKey;
    
    internal static Keyword PlayersKey;
    
    internal static Var SetupGameVar;
    
    internal static Var SecondVar;
    
    internal static Var WinnerVar;
    
    internal static Var AssocVar;
    
    internal static Var DropWhileVar;
    
    internal static Var NotEqualVar;
    
    static WinnerAssigner() {
        IdKey = Keyword.intern(null, "id");
        PlayersKey = Keyword.intern(null, "players");
        SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
        SecondVar = RT.var("clojure.core", "second");
        WinnerVar = RT.var("norsavel.game-protocols.game", "-winner");
        AssocVar = RT.var("clojure.core", "assoc");
        DropWhileVar = RT.var("clojure.core", "drop-while");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
    
    public WinnerAssigner() {
    }
    
    /// <summary>
    /// Takes the finished match m and the stage sequence, and returns the next match after
    /// setup-game has run on it.
    /// </summary>
    public override object invoke(object m, object stage) {
        object winner = ((IFn)WinnerVar.getRawRoot()).invoke(m);
        IFn secondFn = (IFn)SecondVar.getRawRoot();
        IFn dropWhileFn = (IFn)DropWhileVar.getRawRoot();
        ReferenceIdFilter differentId = new ReferenceIdFilter();
        differentId.ReferenceItem = m;
        // With stage (A B C) and m carrying A's :id, drop-while keeps (A B C) and second yields B.
        // If m matches the last item or no item, second yields nil, and assoc then builds a map
        // holding only :players.
        object new_match = secondFn.invoke(dropWhileFn.invoke(differentId, stage));
        // The winner replaces the whole :players value of the next match; nothing is appended to
        // it.
        return ((IFn)SetupGameVar.getRawRoot()).invoke(((IFn)AssocVar.getRawRoot()).invoke(new_match, PlayersKey, winner));
    }
    
    /// <summary>
    /// Accepts exactly two arguments, the match and the stage sequence.
    /// </summary>
    public override bool HasArity(int m) {
        if ((m == 2)) {
            return true;
        }
        return false;
    }
}

namespace norsavel.meta_game {
    
    public static class tournament_expr_7 {
        
        public static void eval() {
            ((MultiFn)RT.var("norsavel.game-protocols.game", "setup-game").getRawRoot()).addMethod(Keyword.intern(null, "tournament"), new TournamentFromMap());
        }
    }
}

public class TournamentFromMap : AFunction {
    
    internal static Keyword StagesKey;
    
    internal static Var SetupGameVar;
    
    internal static Var TournamentCtorVar;
    
    internal static Var FirstVar;
    
    internal static Var SeqVar;
    
    internal static Var SeqPredVar;
    
    static TournamentFromMap() {
        StagesKey = Keyword.intern(null, "stages");
        SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
        TournamentCtorVar = RT.var("norsavel.meta-game.tournament", "->Tournament");
        FirstVar = RT.var("clojure.core", "first");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }
    
    public TournamentFromMap() {
    }
    
    public override object invoke(object p__63367) {
        object m = p__63367;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(m);
        // This is the same seq-to-map step as in StageDispatchFn. Here the normalized map, not the
        // raw argument, becomes the tournament's properties.
        object map__63368 = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)m)) : m;
        object properties = map__63368;
        object match = RT.get(map__63368, StagesKey);
        // Only the first stage is set up. If :stages is missing or empty, first yields nil and
        // setup-game is called with nil.
        object stage = ((IFn)SetupGameVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(match));
        return ((IFn)TournamentCtorVar.getRawRoot()).invoke(stage, properties);
    }
    
    public override bool HasArity(int m) {
        if ((m == 1)) {
            return true;
        }
        return false;
    }
}


public class TournamentConstructorFn : AFunction {
    
    public TournamentConstructorFn() {
    }
    
    /// <summary>
    /// Typed entry point that returns the record without boxing. invoke below forwards to it.
    /// </summary>
    public virtual norsavel.meta_game.tournament.Tournament invokeTyped(object stage, object properties) {
        return new norsavel.meta_game.tournament.Tournament(stage, properties);
    }
    
    public override object invoke(object stage, object properties) {
        return invokeTyped(stage, properties);
    }
    
    public override bool HasArity(int m) {
        if ((m == 2)) {
            return true;
        }
        return false;
    }
}

public partial class TournamentCreateFn : AFunction {
    
    static TournamentCreateFn() {
        IntoVar = RT.var("clojure.core", "into");
        InstanceVar = RT.var("clojure.core", "instance?");
    }
    
    public TournamentCreateFn() {
    }
    
    public override object invoke(object m__23527__auto__) {
        return invokeTyped(m__23527__auto__);
    }
    
    public virtual norsavel.meta_game.tournament.Tournament invokeTyped(object m__23527__auto__) {
        // A MapEquivalence value is passed through unchanged. Anything else is poured into an
        // empty array map with into, so [[:stage s]] becomes {:stage s} before Tournament.create
        // receives it.
        return norsavel.meta_game.tournament.Tournament.create((IPersistentMap)(m__23527__auto__ is MapEquivalence ? m__23527__auto__ : ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, m__23527__auto__)));
    }
    
    public override bool HasArity(int m) {
        if ((m == 1)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Lookup thunk for a Tournament's properties field. get returns the field only when ClassVar's
/// function gives back, for the target, the same object as gclass. Otherwise it returns the thunk
/// itself, which tells the caller that this cached lookup does not fit the target.
/// </summary>
public sealed class PropertiesLookupThunk : IObj, ILookupThunk {
    
    private readonly object gclass;
    
    private readonly IPersistentMap metadata;
    
    public PropertiesLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public PropertiesLookupThunk(IPersistentMap metadata, object gclass) : 
            this(gclass) {
        this.metadata = metadata;
    }
    
    public object get(object target) {
        return ((Util.identical(((IFn)norsavel.meta_game.tournament.Tournament.ClassVar.getRawRoot()).invoke(target), this.gclass))
                    ? ((norsavel.meta_game.tournament.Tournament)target).properties
                    : this);
    }
    
    /// <summary>
    /// Builds a new thunk with the given metadata and the same gclass, leaving this one unchanged.
    /// </summary>
    public IObj withMeta(IPersistentMap meta) {
        return new PropertiesLookupThunk(meta, this.gclass);
    }
    
    public IPersistentMap meta() {
        return this.metadata;
    }
}

/// <summary>
/// The same lookup as PropertiesLookupThunk, but it returns the Tournament's stage field, and
/// returns the thunk itself when gclass does not match.
/// </summary>
public sealed class StageLookupThunk : IObj, ILookupThunk {
    
    private readonly object gclass;
    
    private readonly IPersistentMap metadata;
    
    public StageLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public StageLookupThunk(IPersistentMap metadata, object gclass) : 
            this(gclass) {
        this.metadata = metadata;
    }
    
    public object get(object target) {
        return ((Util.identical(((IFn)norsavel.meta_game.tournament.Tournament.ClassVar.getRawRoot()).invoke(target), this.gclass))
                    ? ((norsavel.meta_game.tournament.Tournament)target).stage
                    : this);
    }
    
    /// <summary>
    /// Builds a new thunk that carries the new metadata and keeps the same gclass.
    /// </summary>
    public IObj withMeta(IPersistentMap meta) {
        return new StageLookupThunk(meta, this.gclass);
    }
    
    public IPersistentMap meta() {
        return this.metadata;
    }
}
