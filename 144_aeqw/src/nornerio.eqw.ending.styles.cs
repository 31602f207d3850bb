/// <summary>
/// Loads the nornerio.eqw.ending.styles namespace and defines three functions in it. Initialize
/// first switches into the namespace, refers clojure.core, requires clojure.set, the eqw utils and
/// the eqw core, and records the namespace in *loaded-libs*. The later steps bind
/// dig-bottom-styles, game-results and summary-styles as var roots with :arglists and :doc
/// metadata. Each function reaches its helpers through vars whose roots are read on every call, so
/// rebinding a var later changes what callers see. summary-styles is the entry point: for one game
/// it collects the matched styles, adds the dig-bottom style to every non-boss player, and builds
/// detail records for the matched styles.
/// </summary>
public static class StyleBootstrap {
public static void Initialize() {
// in-ns has to run before the other expressions so that they are placed in the
// nornerio.eqw.ending.styles namespace.
nornerio.eqw.ending_expr_0.Run();
nornerio.eqw.ending.styles_expr_0.eval();
// These bindings can run in any order among themselves, because each function looks up the other
// vars when it is called, not here; all of them must be bound before summary-styles is first
// invoked.
nornerio.eqw.ending.styles_expr_1.eval();
nornerio.eqw.ending.styles_expr_2.eval();
nornerio.eqw.ending.styles_expr_3.eval();
nornerio.eqw.ending.styles_expr_4.eval();
nornerio.eqw.ending.styles_expr_5.eval();}}

public class ReferCoreFunction:clojure.lang.AFunction {
/// <summary>
/// Both vars are resolved once, when the type is first used; getRawRoot is read on each call, so a
/// later redefinition of refer or require is picked up.
/// </summary>
internal static clojure.lang.Var ReferVar;
internal static clojure.lang.Var RequireVar;
static ReferCoreFunction(){
ReferVar = clojure.lang.RT.var("clojure.core","refer");
RequireVar = clojure.lang.RT.var("clojure.core","require");}
public ReferCoreFunction(){
}
/// <summary>
/// Refers clojure.core and loads clojure.set, the eqw utils (for sub-map?) and the eqw core.
/// </summary>
public override object invoke(){
((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
// The libraries load in the order clojure.set, utils, core, and require's return value is passed
// back. These loads are what give roots to the clojure.set/union, nornerio.eqw.utils/sub-map? and
// nornerio.eqw.core/match-game-styles vars that the functions below read; calling those functions
// before this require would find the vars without a root and fail when invoked.
return ((clojure.lang.IFn)(RequireVar.getRawRoot())).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.set"),clojure.lang.Keyword.intern(null, "as"),clojure.lang.Symbol.intern(null, "set")),clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.eqw.utils"),clojure.lang.Keyword.intern(null, "refer"),clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "sub-map?"))),clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.eqw.core"),clojure.lang.Keyword.intern(null, "as"),clojure.lang.Symbol.intern(null, "core")));}
public override bool HasArity(int n){
int arity = 0;
if((n == arity)){return true;}
return false;}}

public class RegisterLoadedStyles:clojure.lang.AFunction {
internal static clojure.lang.Var DerefVar;
internal static clojure.lang.Var CommuteVar;
internal static clojure.lang.Var ConjVar;
static RegisterLoadedStyles(){
DerefVar = clojure.lang.RT.var("clojure.core","deref");
CommuteVar = clojure.lang.RT.var("clojure.core","commute");
ConjVar = clojure.lang.RT.var("clojure.core","conj");}
public RegisterLoadedStyles(){
}
public override object invoke(){
// Adds the namespace symbol to the *loaded-libs* ref with conj, so a later require of this
// namespace treats it as already loaded and does not load it again. commute only works inside a
// running transaction, which is why the caller wraps this call in runInTransaction.
return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(clojure.lang.RT.var("clojure.core","*loaded-libs*")),ConjVar.getRawRoot(),clojure.lang.Symbol.intern(null, "nornerio.eqw.ending.styles"));}
public override bool HasArity(int n){
int arity = 0;
if((n == arity)){return true;}
return false;}}
namespace nornerio.eqw {
public static class ending_expr_0 {
public static void Run () {
((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core","in-ns").getRawRoot())).invoke(clojure.lang.Symbol.intern(null, "nornerio.eqw.ending.styles"));
((clojure.lang.IFn)(new ReferCoreFunction())).invoke();
object temp__5804__auto__ = null;
// The two constant symbols differ, so the registration branch is taken on every run.
if((!(clojure.lang.Symbol.intern(null, "nornerio.eqw.ending.styles").Equals(clojure.lang.Symbol.intern(null, "clojure.core"))))){
clojure.lang.LockingTransaction.runInTransaction(new RegisterLoadedStyles());
temp__5804__auto__ = null;}
else {
temp__5804__auto__ = null;}}
}
}

/// <summary>
/// Works as the predicate-and-value function given to some: for one [key value] table entry it
/// returns the value when sub-map? holds for the key against SubMapTarget, and nil otherwise.
/// </summary>
public class MatchStyleEntry:clojure.lang.AFunction {
internal static clojure.lang.Var NthVar;
internal static clojure.lang.Var SubMapVar;
/// <summary>
/// Set through an object initializer for each dig-bottom lookup, so every call gets its own
/// instance and no state is shared between calls.
/// </summary>
internal object SubMapTarget;
static MatchStyleEntry(){
NthVar = clojure.lang.RT.var("clojure.core","nth");
SubMapVar = clojure.lang.RT.var("nornerio.eqw.utils","sub-map?");}
public MatchStyleEntry(){
}
public override object invoke(object entry){
// nth is given a nil default, so an entry with fewer than two items yields nil for the missing
// parts instead of throwing.
object key = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(entry,0L,null);
object value = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(entry,1L,null);
// The table key is passed first and the dig combination second.
object matches = ((clojure.lang.IFn)(SubMapVar.getRawRoot())).invoke(key,this.SubMapTarget);
// Clojure truthiness applies: only nil and false fail this test, so any other result, including 0
// or an empty collection, counts as a match.
if (!(matches is bool ? (bool)matches : matches != null)) {
return null;
} else {
// A matching entry whose value is nil or false still returns a falsy result, so some skips it and
// moves on to the next entry.
return value;
}}
public override bool HasArity(int n){
int arity = 1;
if((n == arity)){return true;}
return false;}}

public class StyleKeywordMapper:clojure.lang.AFunction {
internal static clojure.lang.Keyword LastTurnDigCombiKey;
internal static clojure.lang.Keyword StartLineKey;
internal static clojure.lang.Keyword SourceSpanKey;
internal static clojure.lang.Keyword DigMultiplierKey;
internal static clojure.lang.Keyword EndColumnKey;
internal static clojure.lang.Keyword DigBottomKey;
internal static clojure.lang.Keyword ColumnKey;
internal static clojure.lang.Keyword LineKey;
internal static clojure.lang.Keyword EndLineKey;
internal static clojure.lang.Keyword StylesKey;
internal static clojure.lang.Keyword StartColumnKey;
internal static clojure.lang.Var NthVar;
internal static clojure.lang.Var SomeVar;
internal static clojure.lang.Var SeqVar;
internal static clojure.lang.Var GetInVar;
internal static clojure.lang.Var IsSeqVar;
internal static clojure.lang.Var SubMapVar;
static StyleKeywordMapper(){
LastTurnDigCombiKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "last-turn-dig-combi")));
StartLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line")));
SourceSpanKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span")));
DigMultiplierKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dig-multiplier")));
EndColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column")));
DigBottomKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dig-bottom")));
ColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column")));
LineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line")));
EndLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line")));
StylesKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "styles")));
StartColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column")));
NthVar = clojure.lang.RT.var("clojure.core","nth");
SomeVar = clojure.lang.RT.var("clojure.core","some");
SeqVar = clojure.lang.RT.var("clojure.core","seq");
GetInVar = clojure.lang.RT.var("clojure.core","get-in");
IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
SubMapVar = clojure.lang.RT.var("nornerio.eqw.utils","sub-map?");}
public StyleKeywordMapper(){
}
/// <summary>
/// The dig-bottom style of a game as a set: the value of the first entry of the rule's
/// [:styles :dig-bottom] table whose key is a sub-map of the last round's dig combination; no
/// style without a dig multiplier or a matching entry.
/// </summary>
public override object invoke(object state,object game){
// game may arrive as a seq of alternating keys and values, as with keyword arguments. It is turned
// into a hash map so the lookups below work; for example (:dig-multiplier 2 :last-turn-dig-combi
// {...}) becomes {:dig-multiplier 2, :last-turn-dig-combi {...}}.
object is_seq = ((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(game);
object game_map = ((is_seq is bool ? (bool)is_seq : is_seq != null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(game)):game);
object dig_combi = clojure.lang.RT.get(game_map,LastTurnDigCombiKey);
object dig_multiplier = clojure.lang.RT.get(game_map,DigMultiplierKey);
// A nil or false dig-multiplier or dig combination yields the empty set. A dig-multiplier of 0 is
// truthy and does not.
if (!(dig_multiplier is bool ? (bool)dig_multiplier : dig_multiplier != null) || !(dig_combi is bool ? (bool)dig_combi : dig_combi != null)) {
return clojure.lang.PersistentHashSet.EMPTY;}
// some walks the [:styles :dig-bottom] table of state in its seq order and returns the first value
// from MatchStyleEntry that is neither nil nor false; a missing table gives nil. For a hash-map
// table that order is the map's own, so when several keys match, the map's ordering decides which
// value wins.
object style = ((clojure.lang.IFn)(SomeVar.getRawRoot())).invoke(new MatchStyleEntry { SubMapTarget = dig_combi },((clojure.lang.IFn)(GetInVar.getRawRoot())).invoke(state,clojure.lang.RT.vector(StylesKey,DigBottomKey)));
// The matched value becomes the single element of a new set, so summary-styles can union it with
// the other style sets.
return (style is bool ? (bool)style : style != null) ? (object)clojure.lang.PersistentHashSet.create(style) : clojure.lang.PersistentHashSet.EMPTY;}
public override bool HasArity(int n){
int arity = 2;
if((n == arity)){return true;}
return false;}}
namespace nornerio.eqw.ending {
/// <summary>
/// Binds dig-bottom-styles.
/// </summary>
public static class styles_expr_0 {
public static void eval () {
clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.ending.styles","dig-bottom-styles");
// The root holds one shared instance. It keeps no per-call state, because MatchStyleEntry is
// created anew on each call.
v.bindRoot(new StyleKeywordMapper());
// The arglists show game destructured with :keys [last-turn-dig-combi dig-multiplier], matching
// the two lookups StyleKeywordMapper makes.
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"),clojure.lang.RT.list(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "state"),clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "keys"),clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "last-turn-dig-combi"),clojure.lang.Symbol.intern(null, "dig-multiplier"))))),clojure.lang.Keyword.intern(null, "doc"),"挖底名堂"));
}}
public static class styles_expr_1 {
public static void eval () {
}}
}

/// <summary>
/// Builds one style record: {:type type} merged with the details stored under type in Source. merge
/// lets later maps win, so a :type key inside the details overrides the given type. Example: type
/// :x with Source {:x {:score 2}} gives {:type :x, :score 2}; a type missing from Source gives just
/// {:type :x}.
/// </summary>
public class MergeStyleType:clojure.lang.AFunction {
internal static clojure.lang.Keyword TypeKey;
internal static clojure.lang.Var MergeVar;
/// <summary>
/// The style-details map, set for each call by MapStyleRecords.
/// </summary>
internal object Source;
static MergeStyleType(){
TypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "type")));
MergeVar = clojure.lang.RT.var("clojure.core","merge");}
public MergeStyleType(){
}
public override object invoke(object type){
return ((clojure.lang.IFn)(MergeVar.getRawRoot())).invoke(((clojure.lang.APersistentMap)(clojure.lang.RT.map(TypeKey,type))),clojure.lang.RT.get(this.Source,type));}
public override bool HasArity(int n){
int arity = 1;
if((n == arity)){return true;}
return false;}}

public class MapStyleRecords:clojure.lang.AFunction {
internal static clojure.lang.Keyword StartLineKey;
internal static clojure.lang.Keyword SourceSpanKey;
internal static clojure.lang.Keyword EndColumnKey;
internal static clojure.lang.Keyword TypeKey;
internal static clojure.lang.Keyword ColumnKey;
internal static clojure.lang.Keyword LineKey;
internal static clojure.lang.Keyword EndLineKey;
internal static clojure.lang.Keyword StartColumnKey;
internal static clojure.lang.Var MergeVar;
internal static clojure.lang.Var MapvVar;
static MapStyleRecords(){
StartLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line")));
SourceSpanKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span")));
EndColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column")));
TypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "type")));
ColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column")));
LineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line")));
EndLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line")));
StartColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column")));
MergeVar = clojure.lang.RT.var("clojure.core","merge");
MapvVar = clojure.lang.RT.var("clojure.core","mapv");}
/// <summary>
/// mapv returns a vector with one record per element of types, in the same order. The metadata
/// attached to the function object does not change the results.
/// </summary>
public override object invoke(object style, object types){
return ((clojure.lang.IFn)(MapvVar.getRawRoot())).invoke(((clojure.lang.IFn)((clojure.lang.IObj)(new MergeStyleType { Source = style })).withMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.map(LineKey,36,ColumnKey,10,SourceSpanKey,((clojure.lang.APersistentMap)(clojure.lang.RT.map(StartLineKey,36,StartColumnKey,10,EndLineKey,38,EndColumnKey,48)))))))))),types);}
public override bool HasArity(int n){
int arity = 2;
if((n == arity)){return true;}
return false;}}
namespace nornerio.eqw.ending {
/// <summary>
/// Binds game-results.
/// </summary>
public static class styles_expr_2 {
public static void eval () {
clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.ending.styles","game-results");
v.bindRoot(new MapStyleRecords());
// The parameter names style-details and styles match the order in which summary-styles passes its
// arguments.
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"),clojure.lang.RT.list(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "style-details"),clojure.lang.Symbol.intern(null, "styles"))),clojure.lang.Keyword.intern(null, "doc"),"名堂详情列表"));
}}
public static class styles_expr_3 {
public static void eval () {
}}
}

/// <summary>
/// The function that summary-styles maps over players, turning each player into that player's style
/// set.
/// </summary>
public class BossStyleUnion:clojure.lang.AFunction {
internal static clojure.lang.Keyword BossKey;
internal static clojure.lang.Var NotVar;
internal static clojure.lang.Var UnionVar;
internal object ExistingStyles;
internal object AdditionalStyles;
static BossStyleUnion(){
BossKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "boss?")));
NotVar = clojure.lang.RT.var("clojure.core","not");
UnionVar = clojure.lang.RT.var("clojure.set","union");}
public BossStyleUnion(){
}
public override object invoke(object player){
// A keyword lookup yields nil for a player without :boss?, and not turns nil into true. Such
// players therefore get the union of the game's styles and the dig-bottom set, and only players
// whose :boss? is truthy keep the game's styles alone.
if(((bool)((clojure.lang.IFn)(NotVar.getRawRoot())).invoke(BossKey.invoke(player)))){
return ((clojure.lang.IFn)(UnionVar.getRawRoot())).invoke(this.ExistingStyles,this.AdditionalStyles);}
else {
return this.ExistingStyles;}}
public override bool HasArity(int n){
int arity = 1;
if((n == arity)){return true;}
return false;}}

public class GameEndingStyles:clojure.lang.AFunction {
internal static clojure.lang.Keyword BossKey;
internal static clojure.lang.Keyword StyleDetailsKey;
internal static clojure.lang.Keyword StartLineKey;
internal static clojure.lang.Keyword SourceSpanKey;
internal static clojure.lang.Keyword EndColumnKey;
internal static clojure.lang.Keyword ColumnKey;
internal static clojure.lang.Keyword LineKey;
internal static clojure.lang.Keyword EndLineKey;
internal static clojure.lang.Keyword StylesKey;
internal static clojure.lang.Keyword StartColumnKey;
internal static clojure.lang.Keyword PlayersKey;
internal static clojure.lang.Keyword ResultsKey;
internal static clojure.lang.Var GameResultsVar;
internal static clojure.lang.Var MatchGameStylesVar;
internal static clojure.lang.Var DigBottomStylesVar;
internal static clojure.lang.Var MapvVar;
internal static clojure.lang.Var NotVar;
internal static clojure.lang.Var SeqVar;
internal static clojure.lang.Var UnionVar;
internal static clojure.lang.Var IsSeqVar;
static GameEndingStyles(){
BossKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "boss?")));
StyleDetailsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "style-details")));
StartLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line")));
SourceSpanKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span")));
EndColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column")));
ColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column")));
LineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line")));
EndLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line")));
StylesKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "styles")));
StartColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column")));
PlayersKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "players")));
ResultsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "results")));
GameResultsVar = clojure.lang.RT.var("nornerio.eqw.ending.styles","game-results");
MatchGameStylesVar = clojure.lang.RT.var("nornerio.eqw.core","match-game-styles");
DigBottomStylesVar = clojure.lang.RT.var("nornerio.eqw.ending.styles","dig-bottom-styles");
MapvVar = clojure.lang.RT.var("clojure.core","mapv");
NotVar = clojure.lang.RT.var("clojure.core","not");
SeqVar = clojure.lang.RT.var("clojure.core","seq");
UnionVar = clojure.lang.RT.var("clojure.set","union");
IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");}
public GameEndingStyles(){
}
/// <summary>
/// Returns {:styles v, :results r}, where v holds one style set per player in the order of :players
/// and r holds the detail records for the game's styles.
/// </summary>
public override clojure.lang.APersistentMap invokeTyped(object state,object game){
object is_seq = ((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(game);
// This is the same seq-to-map step as in dig-bottom-styles. game_map is passed on from here, so
// dig-bottom-styles receives a map and its own conversion does nothing.
object game_map = ((is_seq is bool ? (bool)is_seq : is_seq != null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(game)):game);
object players = clojure.lang.RT.get(game_map,PlayersKey);
// state's :styles entry is both the table handed to match-game-styles and, through state, the
// holder of the [:styles :dig-bottom] table that dig-bottom-styles reads.
object styles = ((clojure.lang.IFn)(MatchGameStylesVar.getRawRoot())).invoke(((clojure.lang.IFn)StylesKey).invoke(state),game_map);
object dig_bottom_style = ((clojure.lang.IFn)(DigBottomStylesVar.getRawRoot())).invoke(state,game_map);
object styles_spec = ((clojure.lang.IFn)StyleDetailsKey).invoke(state);
// Players are mapped to their style sets, not to updated player maps. A nil or empty :players
// gives an empty vector.
object styles_spec_PRIME_ = ((clojure.lang.IFn)(MapvVar.getRawRoot())).invoke(((clojure.lang.IObj)(new BossStyleUnion { ExistingStyles = styles, AdditionalStyles = dig_bottom_style })).withMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.map(LineKey,64,ColumnKey,28,SourceSpanKey,((clojure.lang.APersistentMap)(clojure.lang.RT.map(StartLineKey,64,StartColumnKey,28,EndLineKey,67,EndColumnKey,62))))))))),players);
// The records are built from the game's styles before the dig-bottom style is added, so the
// dig-bottom style has no record in :results.
object game_results = ((clojure.lang.IFn)(GameResultsVar.getRawRoot())).invoke(styles_spec,styles);
return ((clojure.lang.APersistentMap)(clojure.lang.RT.map(StylesKey,styles_spec_PRIME_,ResultsKey,game_results)));}
public override object invoke(object state,object game){
// The untyped entry point only forwards, so a call through the var and a direct typed call return
// the same map.
return invokeTyped(state,game);
}
public override bool HasArity(int n){
int arity = 2;
if((n == arity)){return true;}
return false;}}
namespace nornerio.eqw.ending {
/// <summary>
/// Binds summary-styles, which the ending's summary merges in.
/// </summary>
public static class styles_expr_4 {
public static void eval () {
clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.ending.styles","summary-styles");
// The root is a single GameEndingStyles instance, which reaches game-results, dig-bottom-styles
// and match-game-styles through their vars on every call.
v.bindRoot(new GameEndingStyles());
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"),clojure.lang.RT.list(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "state"),clojure.lang.Symbol.intern(null, "game"))),clojure.lang.Keyword.intern(null, "doc"),"计算每个玩家的名堂和名堂详情"));
}}
public static class styles_expr_5 {
public static void eval () {
}}
}
