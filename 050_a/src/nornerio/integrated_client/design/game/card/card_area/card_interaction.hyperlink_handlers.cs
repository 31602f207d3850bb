/*
 * Sets up the card-interaction namespace and adds four handlers to the nornerio.hyperlink
 * open-hyperlink multimethod, one each for the card-selector, card-auto-selector, card-selection
 * and card-drag hyperlink types. Each handler turns an options map into its :hyperlink entry. It
 * returns a map with a :db-tx sequence of transaction steps and an :events vector holding one
 * :event-id/new-card-interact event. The first step switches into the namespace, loads
 * nornerio.hyperlink and zalnotia.fun-map, and records the namespace in *loaded-libs*. The later
 * steps register the handlers and bind the vars card-selected-ids, card-dragging and
 * swipe-select-event. Registration therefore relies on the first step having run.
 */
using System;
using System.Collections;
using clojure.lang;

/// <summary>
/// Loads the card interaction namespace.
/// </summary>
public static class CardInteractionInitializer {
/// <summary>
/// Each eval changes global Clojure state, so the order matters: interact_expr_0 must run before
/// the handlers are added to open-hyperlink, or that var may not yet hold a MultiFn. Calling this
/// again re-adds each method under the same dispatch value, which swaps in fresh handler instances,
/// and rebinds the vars.
/// </summary>
public static void Initialize() {
nornerio.integrated_client.design.game.card.card_area.interact_expr_0.eval();
nornerio.integrated_client.design.game.card_interaction_expr_0.eval();
nornerio.integrated_client.design.game.card_interaction_expr_1.eval();
nornerio.integrated_client.design.game.card_interaction_expr_2.eval();
nornerio.integrated_client.design.game.card_interaction_expr_3.eval();
nornerio.integrated_client.design.game.card_interaction_expr_4.eval();
nornerio.integrated_client.design.game.card_interaction_expr_5.eval();
nornerio.integrated_client.design.game.card_interaction_expr_6.eval();
nornerio.integrated_client.design.game.card_interaction_expr_7.eval();
nornerio.integrated_client.design.game.card_interaction_expr_8.eval();
nornerio.integrated_client.design.game.card_interaction_expr_9.eval();
nornerio.integrated_client.design.game.card_interaction_expr_10.eval();
nornerio.integrated_client.design.game.card_interaction_expr_11.eval();
nornerio.integrated_client.design.game.card_interaction_expr_12.eval();
nornerio.integrated_client.design.game.card_interaction_expr_13.eval();
nornerio.integrated_client.design.game.card_interaction_expr_14.eval();
nornerio.integrated_client.design.game.card_interaction_expr_15.eval();
nornerio.integrated_client.design.game.card_interaction_expr_16.eval();
nornerio.integrated_client.design.game.card_interaction_expr_17.eval();
}
}

/// <summary>
/// Refers clojure.core and requires the hyperlink and fun-map libraries.
/// </summary>
public class HyperlinkLibraryLoader : AFunction {
/// <summary>
/// Looks up the refer and require vars once per type, so invoke does not search for them on every
/// call.
/// </summary>
static HyperlinkLibraryLoader() {
ReferVar = RT.var("clojure.core","refer");
RequireVar = RT.var("clojure.core","require");

}
/// <summary>
/// Pushes an empty thread-binding frame around refer and require, and the finally block pops it
/// even if require throws. The result is whatever require returns.
/// </summary>
public override Object invoke(){
Var.pushThreadBindings(PersistentArrayMap.EMPTY);
try {
((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null,"clojure.core"));
// nornerio.hyperlink is aliased as hl, and only fnk is referred from zalnotia.fun-map.
return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null,"nornerio.hyperlink"),Keyword.intern(null,"as"),Symbol.intern(null,"hl")),RT.vector(Symbol.intern(null,"zalnotia.fun-map"),Keyword.intern(null,"refer"),RT.vector(Symbol.intern(null,"fnk"))));
}
finally {
// Popping in finally keeps every push matched by a pop, so a failed require does not leave an
// extra frame on the thread.
Var.popThreadBindings();
}
}
/// <summary>
/// Takes only a zero-argument call; any other arity reports false.
/// </summary>
public override bool HasArity(int arity){if(arity == 0)return true;
return false;
}
internal static Var ReferVar;
internal static Var RequireVar;
}

/// <summary>
/// Adds the namespace to the loaded libraries.
/// </summary>
public class LoadedLibsRegistrar : AFunction {
static LoadedLibsRegistrar() {
DerefVar = RT.var("clojure.core","deref");
CommuteVar = RT.var("clojure.core","commute");
ConjVar = RT.var("clojure.core","conj");

}
public override Object invoke(){
// Must run inside LockingTransaction, because commute only works in a transaction. It conjoins the
// namespace symbol onto the ref held in *loaded-libs*. Because commute does not conflict with
// other commutes, two libraries that load at the same time both get recorded without a retry.
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core","*loaded-libs*")),ConjVar.getRawRoot(),Symbol.intern(null,"nornerio.integrated-client.design.game.card-interaction"));
}
public override bool HasArity(int arity){if(arity == 0)return true;
return false;
}
internal static Var DerefVar;
internal static Var CommuteVar;
internal static Var ConjVar;
}

namespace nornerio.integrated_client.design.game.card.card_area {
public static class interact_expr_0 {
/// <summary>
/// The order matters: in-ns comes first so that the refer and require in HyperlinkLibraryLoader act
/// on the card-interaction namespace and not on whatever namespace was current before.
/// </summary>
public static void eval() {
((IFn)RT.var("clojure.core","in-ns").getRawRoot()).invoke(Symbol.intern(null,"nornerio.integrated-client.design.game.card-interaction"));
new HyperlinkLibraryLoader().invoke();
// The guard skips registration only when the namespace is clojure.core itself. These two symbols
// differ, so the namespace is recorded.
if(!Symbol.intern(null,"nornerio.integrated-client.design.game.card-interaction").Equals(Symbol.intern(null,"clojure.core")))
{LockingTransaction.runInTransaction(new LoadedLibsRegistrar());}
}
}
}

/// <summary>
/// Opens a card-selector hyperlink: appends it to the card selection.
/// </summary>
public class CardSelectorHyperlinkHandler : AFunction {
static CardSelectorHyperlinkHandler() {
SelectorInteractType = Keyword.intern("interact-type","selector");
SelectorKey = Keyword.intern(null,"selector");
EventIdKey = Keyword.intern(null,"event-id");
InteractTypeKey = Keyword.intern(null,"interact-type");
// Namespaced keyword used as the database path of the selection vector, so it differs from any
// plain :card-selection key.
CardSelectionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction","card-selection");
EventsKey = Keyword.intern(null,"events");
NewCardInteractEventId = Keyword.intern("event-id","new-card-interact");
DbAppendInKey = Keyword.intern("db","append-in");
HyperlinkKey = Keyword.intern(null,"hyperlink");
DbTxKey = Keyword.intern(null,"db-tx");
SeqVar = RT.var("clojure.core","seq");
SeqPredVar = RT.var("clojure.core","seq?");
}


/// <summary>
/// context is not read. options may arrive as a flat seq of key/value pairs; it is turned into a
/// hash map, and a map is used as it is. For example, the seq (:hyperlink h) becomes {:hyperlink
/// h}, and the result is {:db-tx [[:db/append-in [::card-selection] h]], :events [{:event-id
/// :event-id/new-card-interact, :interact-type :interact-type/selector, :selector h}]}.
/// </summary>
public APersistentMap invokeTyped(object context, object options)
{
// seq? returns a boxed value, so the check below treats a bool by its value and any other non-null
// result as true, the same truthiness Clojure uses.
object isSeq=((IFn)SeqPredVar.getRawRoot()).invoke(options);
object destructured = (isSeq is bool ? (bool)isSeq : isSeq!=null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)):options;
// A missing :hyperlink gives null, and that null is still appended to the selection and sent as
// the event's :selector.
object hyperlink=RT.get(destructured,HyperlinkKey);
return (APersistentMap)RT.mapUniqueKeys(new object[]
{
DbTxKey,RT.vector(RT.vector(DbAppendInKey,RT.vector(CardSelectionKey),hyperlink)),
EventsKey,RT.vector(RT.mapUniqueKeys(new object[]
	{
	EventIdKey,NewCardInteractEventId,
	InteractTypeKey,SelectorInteractType,
	SelectorKey,hyperlink
	}))
});
}

public override object invoke(object context, object options)
{
return invokeTyped(context, options);
}


/// <summary>
/// The multimethod calls each handler with two arguments, so only arity 2 is accepted.
/// </summary>
public override bool HasArity(int arity){if(arity == 2)return true;
return false;
}
internal static Keyword SelectorInteractType;
internal static Keyword SelectorKey;
internal static Keyword EventIdKey;
internal static Keyword InteractTypeKey;
internal static Keyword CardSelectionKey;
internal static Keyword EventsKey;
internal static Keyword NewCardInteractEventId;
internal static Keyword DbAppendInKey;
internal static Keyword HyperlinkKey;
internal static Keyword DbTxKey;
internal static Var SeqVar;
internal static Var SeqPredVar;
}

namespace nornerio.integrated_client.design.game {
public static class card_interaction_expr_0 {
public static void eval() {
((MultiFn)RT.var("nornerio.hyperlink","open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type","card-selector"),new CardSelectorHyperlinkHandler());
}
}
}

/// <summary>
/// {card-id card-id, :auto-selector true}
/// 卡片id
/// </summary>
public class AutoSelectorEventFactory : AFunction {
static AutoSelectorEventFactory() {
AutoSelectorKey = Keyword.intern(null,"auto-selector");
CardSelectionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction","card-selection");
CardIdKey = Keyword.intern(null,"card-id");
DbAppendInKey = Keyword.intern("db","append-in");
}
/// <summary>
/// Builds one transaction step that appends a card to the selection marked as auto-selected. For
/// example, id 7 gives [:db/append-in [::card-selection] {:card-id 7, :auto-selector true}].
/// </summary>
public APersistentVector invokeTyped(object id)
{
return (APersistentVector)RT.vector(DbAppendInKey,RT.vector(CardSelectionKey),RT.mapUniqueKeys(new object[]{CardIdKey,id,AutoSelectorKey,Magic.Constants.True}));
}
public override object invoke(object id)
{
return invokeTyped(id);
}
public override bool HasArity(int arity){if(arity == 1)return true;
return false;
}
internal static Keyword AutoSelectorKey;
internal static Keyword CardSelectionKey;
internal static Keyword CardIdKey;
internal static Keyword DbAppendInKey;
}

/// <summary>
/// Opens a card-auto-selector hyperlink: sets a new selection if given and
/// appends an auto-selected entry for every unselected and selected card.
/// </summary>
public class CardAutoSelectorHyperlinkHandler : AFunction {
static CardAutoSelectorHyperlinkHandler() {
AutoSelectorKey = Keyword.intern(null,"auto-selector");
SelectorKey = Keyword.intern(null,"selector");
EventIdKey = Keyword.intern(null,"event-id");
StartLineKey = Keyword.intern(null,"start-line");
InteractTypeKey = Keyword.intern(null,"interact-type");
SourceSpanKey = Keyword.intern(null,"source-span");
CardSelectionEventKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction","card-selection");
EventsKey = Keyword.intern(null,"events");
EndColumnKey = Keyword.intern(null,"end-column");
AutoSelectorInteractTypeKey = Keyword.intern("interact-type","auto-selector");
CardIdKey = Keyword.intern(null,"card-id");
NewCardInteractEventId = Keyword.intern("event-id","new-card-interact");
UnselectKey = Keyword.intern(null,"unselect");
ColumnKey = Keyword.intern(null,"column");
DbAssocKey = Keyword.intern("db","assoc");
LineKey = Keyword.intern(null,"line");
DbAppendInKey = Keyword.intern("db","append-in");
EndLineKey = Keyword.intern(null,"end-line");
StartColumnKey = Keyword.intern(null,"start-column");
HyperlinkKey = Keyword.intern(null,"hyperlink");
DbTxKey = Keyword.intern(null,"db-tx");
SelectKey = Keyword.intern(null,"select");
NewSelectionKey = Keyword.intern(null,"new-selection");
ConcatVar = RT.var("clojure.core","concat");
SeqVar = RT.var("clojure.core","seq");
MapVar = RT.var("clojure.core","map");
SeqPredVar = RT.var("clojure.core","seq?");
VecVar = RT.var("clojure.core","vec");
}


/// <summary>
/// Both options and the hyperlink inside it may be key/value seqs, and each is turned into a map
/// before lookup. The hyperlink's :select, :unselect and :new-selection entries drive the
/// transaction. For example, with :new-selection absent, :unselect [3] and :select [5 6], :db-tx is
/// a lazy seq of three append steps, for cards 3, 5 and 6 in that order. It is not a vector.
/// </summary>
public APersistentMap invokeTyped(object context, object options)
{
object isSeq=((IFn)SeqPredVar.getRawRoot()).invoke(options);
object destructured = (isSeq is bool ? (bool)isSeq : isSeq!=null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)):options;
object hyperlink=RT.get(destructured,HyperlinkKey);
object hyperlinkIsSeq=((IFn)SeqPredVar.getRawRoot()).invoke(hyperlink);
object hyperlinkMap = (hyperlinkIsSeq is bool ? (bool)hyperlinkIsSeq : hyperlinkIsSeq!=null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)hyperlink)):hyperlink;
object select=RT.get(hyperlinkMap,SelectKey);
object unselect=RT.get(hyperlinkMap,UnselectKey);
object newSelection=RT.get(hyperlinkMap,NewSelectionKey);
// Only a truthy :new-selection adds a step that replaces the whole selection with vec of it. An
// empty collection is truthy, so [] resets the selection to empty first. When this value is null,
// concat treats it as empty and only the append steps remain.
object assocTx=(newSelection is bool ? (bool)newSelection : newSelection!=null)?RT.vector(RT.vector(DbAssocKey,CardSelectionEventKey,((IFn)VecVar.getRawRoot()).invoke(newSelection))):null;
// The metadata on the factory only records where it came from; it does not change the mapping.
// unselect is concatenated before select, and a nil in either counts as empty. If
// card-selected-ids is given this stored selection, each appended entry flips that card's count
// between odd and even, and so toggles whether it is selected.
object autoSelections=((IFn)MapVar.getRawRoot()).invoke(((IObj)new AutoSelectorEventFactory()).withMeta(RT.mapUniqueKeys(new object[]{LineKey,22,ColumnKey,32,SourceSpanKey,RT.mapUniqueKeys(new object[]{StartLineKey,22,StartColumnKey,32,EndLineKey,23,EndColumnKey,76})})),((IFn)ConcatVar.getRawRoot()).invoke(unselect,select));
// The event's :selector is the hyperlink as it was received, before any seq-to-map conversion, and
// not the map the keys were read from.
return (APersistentMap)RT.mapUniqueKeys(new object[]
{
DbTxKey,((IFn)ConcatVar.getRawRoot()).invoke(assocTx,autoSelections),
EventsKey,RT.vector(RT.mapUniqueKeys(new object[]
	{
	EventIdKey,NewCardInteractEventId,
	InteractTypeKey,AutoSelectorInteractTypeKey,
	SelectorKey,hyperlink
	}))
});
}

public override object invoke(object context, object options)
{
return invokeTyped(context, options);
}


public override bool HasArity(int arity){if(arity == 2)return true;
return false;
}
internal static Keyword AutoSelectorKey;
internal static Keyword SelectorKey;
internal static Keyword EventIdKey;
internal static Keyword StartLineKey;
internal static Keyword InteractTypeKey;
internal static Keyword SourceSpanKey;
internal static Keyword CardSelectionEventKey;
internal static Keyword EventsKey;
internal static Keyword EndColumnKey;
internal static Keyword AutoSelectorInteractTypeKey;
internal static Keyword CardIdKey;
internal static Keyword NewCardInteractEventId;
internal static Keyword UnselectKey;
internal static Keyword ColumnKey;
internal static Keyword DbAssocKey;
internal static Keyword LineKey;
internal static Keyword DbAppendInKey;
internal static Keyword EndLineKey;
internal static Keyword StartColumnKey;
internal static Keyword HyperlinkKey;
internal static Keyword DbTxKey;
internal static Keyword SelectKey;
internal static Keyword NewSelectionKey;
internal static Var ConcatVar;
internal static Var SeqVar;
internal static Var MapVar;
internal static Var SeqPredVar;
internal static Var VecVar;
}

namespace nornerio.integrated_client.design.game {
public static class card_interaction_expr_1 {
public static void eval() {
((MultiFn)RT.var("nornerio.hyperlink","open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type","card-auto-selector"),new CardAutoSelectorHyperlinkHandler());
}
}
}

/// <summary>
/// Opens a card-selection hyperlink: replaces the card selection.
/// </summary>
public class CardSelectionHyperlinkHandler : AFunction {
static CardSelectionHyperlinkHandler() {
SelectionInteractType = Keyword.intern("interact-type","selection");
EventIdKey = Keyword.intern(null,"event-id");
InteractTypeKey = Keyword.intern(null,"interact-type");
CardSelectionEventKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction","card-selection");
EventsKey = Keyword.intern(null,"events");
NewCardInteractEventId = Keyword.intern("event-id","new-card-interact");
DbAssocKey = Keyword.intern("db","assoc");
HyperlinkKey = Keyword.intern(null,"hyperlink");
CardSelectionKey = Keyword.intern(null,"card-selection");
DbTxKey = Keyword.intern(null,"db-tx");
SelectionKey = Keyword.intern(null,"selection");
SeqVar = RT.var("clojure.core","seq");
SeqPredVar = RT.var("clojure.core","seq?");
VecVar = RT.var("clojure.core","vec");
}


/// <summary>
/// Reads the unqualified :card-selection key by calling the keyword on the hyperlink, which is a
/// lookup on a map. Unlike the other handlers, the hyperlink itself is not converted from a seq
/// first. A missing key gives nil, and vec of nil gives [], so the stored selection is cleared. The
/// same vector is both stored under ::card-selection and sent as the event's :selection.
/// </summary>
public APersistentMap invokeTyped(object context, object options)
{
object isSeq=((IFn)SeqPredVar.getRawRoot()).invoke(options);
object destructured = (isSeq is bool ? (bool)isSeq : isSeq!=null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)):options;
object hyperlink=RT.get(destructured,HyperlinkKey);
object selection=((IFn)VecVar.getRawRoot()).invoke(((IFn)CardSelectionKey).invoke(hyperlink));
return (APersistentMap)RT.mapUniqueKeys(new object[]
{
DbTxKey,RT.vector(RT.vector(DbAssocKey,CardSelectionEventKey,selection)),
EventsKey,RT.vector(RT.mapUniqueKeys(new object[]
	{
	EventIdKey,NewCardInteractEventId,
	InteractTypeKey,SelectionInteractType,
	SelectionKey,selection
	}))
});
}

public override object invoke(object context, object options)
{
return invokeTyped(context, options);
}


public override bool HasArity(int arity){if(arity == 2)return true;
return false;
}
internal static Keyword SelectionInteractType;
internal static Keyword EventIdKey;
internal static Keyword InteractTypeKey;
internal static Keyword CardSelectionEventKey;
internal static Keyword EventsKey;
internal static Keyword NewCardInteractEventId;
internal static Keyword DbAssocKey;
internal static Keyword HyperlinkKey;
/// <summary>
/// Plain :card-selection, read from the hyperlink; it is a different keyword from the namespaced
/// CardSelectionEventKey used as the database path.
/// </summary>
internal static Keyword CardSelectionKey;
internal static Keyword DbTxKey;
internal static Keyword SelectionKey;
internal static Var SeqVar;
internal static Var SeqPredVar;
internal static Var VecVar;
}

namespace nornerio.integrated_client.design.game {
public static class card_interaction_expr_2 {
public static void eval() {
((MultiFn)RT.var("nornerio.hyperlink","open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type","card-selection"),new CardSelectionHyperlinkHandler());
}
}
}

/// <summary>
/// 过滤出奇数次点击的id集合。
/// </summary>
public class CardSelectedIdsFunction : AFunction {
static CardSelectedIdsFunction() {
CardIdKey = Keyword.intern(null,"card-id");
KeyVar = RT.var("clojure.core","key");
IntoVar = RT.var("clojure.core","into");
ValVar = RT.var("clojure.core","val");
CompVar = RT.var("clojure.core","comp");
MapVar = RT.var("clojure.core","map");
FrequenciesVar = RT.var("clojure.core","frequencies");
FilterVar = RT.var("clojure.core","filter");
OddPredVar = RT.var("clojure.core","odd?");
}
/// <summary>
/// Collects the :card-id of every entry, counts how often each id occurs, keeps the ids seen an odd
/// number of times, and puts them into a set. For example, [{:card-id 1} {:card-id 2} {:card-id 1}
/// {:card-id 3, :auto-selector true}] gives the counts {1 2, 2 1, 3 1}, so the result is #{2 3}. An
/// empty or nil selection gives #{}. Entries without :card-id are counted under nil, so nil ends up
/// in the set when there is an odd number of them.
/// </summary>
public override Object invoke(Object selection){
return ((IFn)IntoVar.getRawRoot()).invoke(PersistentHashSet.EMPTY, ((IFn)MapVar.getRawRoot()).invoke
(KeyVar.getRawRoot(), ((IFn)FilterVar.getRawRoot()).invoke
(((IFn)CompVar.getRawRoot()).invoke(OddPredVar.getRawRoot(),ValVar.getRawRoot()), 
((IFn)FrequenciesVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(CardIdKey, selection))
)));}

public override bool HasArity(int arity){if(arity == 1)return true;
return false;
}
internal static Keyword CardIdKey;
internal static Var KeyVar;
internal static Var IntoVar;
internal static Var ValVar;
internal static Var CompVar;
internal static Var MapVar;
internal static Var FrequenciesVar;
internal static Var FilterVar;
internal static Var OddPredVar;
}

namespace nornerio.integrated_client.design.game {
public static class card_interaction_expr_3 {
public static void eval() {
{
var ccd=
RT.var("nornerio.integrated-client.design.game.card-interaction","card-selected-ids");
// Binds the var's root to a new function instance, so any caller that looks up the var sees this
// implementation.
ccd.bindRoot(new CardSelectedIdsFunction());
						// Replaces the var's metadata with the arglists, the doc string and the
						// source location, so tools that read var metadata show the selection
						// argument.
						ccd.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"), PersistentList.create((IList)new object[]{RT.vector(Symbol.intern(null,"selection"))}), Keyword.intern(null,"doc"), "过滤出奇数次点击的id集合。", Keyword.intern(null,"source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"), 37, Keyword.intern(null,"start-column"), 2, Keyword.intern(null,"end-line"), 45, Keyword.intern(null,"end-column"), 20}), Keyword.intern(null,"column"), 2, Keyword.intern(null,"line"), 37, Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"}));
}
}
}
}

/// <summary>
/// Opens a card-drag hyperlink: stores the drag state.
/// </summary>
public class CardDragHyperlinkHandler : AFunction {
static CardDragHyperlinkHandler() {
EventIdKey = Keyword.intern(null,"event-id");
InteractTypeKey = Keyword.intern(null,"interact-type");
EventsKey = Keyword.intern(null,"events");
NewCardInteractEventId = Keyword.intern("event-id","new-card-interact");
DbAssocKey = Keyword.intern("db","assoc");
CardDragEventKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction","card-drag");
HyperlinkKey = Keyword.intern(null,"hyperlink");
DragInteractTypeKey = Keyword.intern("interact-type","drag");
DbTxKey = Keyword.intern(null,"db-tx");
DragKey = Keyword.intern(null,"drag");
SeqVar = RT.var("clojure.core","seq");
SeqPredVar = RT.var("clojure.core","seq?");
}


/// <summary>
/// context is not read. The hyperlink is stored as-is under ::card-drag, replacing any earlier drag
/// state rather than appending to it, and it is also sent in the event under :drag. A missing
/// hyperlink stores null.
/// </summary>
public APersistentMap invokeTyped(object context, object options)
{
object isSeq=((IFn)SeqPredVar.getRawRoot()).invoke(options);
object destructured = (isSeq is bool ? (bool)isSeq : isSeq!=null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)):options;
object hyperlink=RT.get(destructured,HyperlinkKey);
return (APersistentMap)RT.mapUniqueKeys(new object[]
{
DbTxKey,RT.vector(RT.vector(DbAssocKey,CardDragEventKey,hyperlink)),
EventsKey,RT.vector(RT.mapUniqueKeys(new object[]
	{
	EventIdKey,NewCardInteractEventId,
	InteractTypeKey,DragInteractTypeKey,
	DragKey,hyperlink
	}))
});
}

public override object invoke(object context, object options)
{
return invokeTyped(context, options);
}


public override bool HasArity(int arity){if(arity == 2)return true;
return false;
}
internal static Keyword EventIdKey;
internal static Keyword InteractTypeKey;
internal static Keyword EventsKey;
internal static Keyword NewCardInteractEventId;
internal static Keyword DbAssocKey;
internal static Keyword CardDragEventKey;
internal static Keyword HyperlinkKey;
internal static Keyword DragInteractTypeKey;
internal static Keyword DbTxKey;
internal static Keyword DragKey;
internal static Var SeqVar;
internal static Var SeqPredVar;
}

namespace nornerio.integrated_client.design.game {
public static class card_interaction_expr_4 {
public static void eval() {
((MultiFn)RT.var("nornerio.hyperlink","open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type","card-drag"),new CardDragHyperlinkHandler());
}
}
}

/// <summary>
/// Returns the drag unless it has stopped.
/// </summary>
public class CardDraggingFunction : AFunction {
static CardDraggingFunction() {
DragStopKey = Keyword.intern("drag","stop?");
}
/// <summary>
/// Looks up :drag/stop? by calling the keyword on drag. Truthiness follows Clojure: false and null
/// both mean still dragging.
/// </summary>
public override Object invoke(Object drag){
var stopped=((IFn)DragStopKey).invoke(drag);
// For example, {:drag/stop? true} gives null, {:drag/stop? false} returns the same drag map, and a
// null drag gives null.
return(stopped is bool?(bool)stopped:stopped!=null)?null:drag;
}

public override bool HasArity(int arity){if(arity == 1)return true;
return false;
}
internal static Keyword DragStopKey;
}

namespace nornerio.integrated_client.design.game {
public static class card_interaction_expr_5 {
public static void eval() {
{
var ccd=
RT.var("nornerio.integrated-client.design.game.card-interaction","card-dragging");
ccd.bindRoot(new CardDraggingFunction());
						ccd.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"), PersistentList.create((IList)new object[]{RT.vector(Symbol.intern(null,"drag"))}), Keyword.intern(null,"source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"), 56, Keyword.intern(null,"start-column"), 2, Keyword.intern(null,"end-line"), 58, Keyword.intern(null,"end-column"), 38}), Keyword.intern(null,"column"), 2, Keyword.intern(null,"line"), 56, Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"}));
}
}
}
/// <summary>
/// 拖拽选择卡片所需的数据结构。
/// </summary>
public static class card_interaction_expr_6 {
/// <summary>
/// Binds a fixed event template that carries only :event-id and :interact-type/swipe-selector. The
/// metadata marks the var private, so the namespace keeps it for its own use.
/// </summary>
public static void eval() {
{
var ccd=
RT.var("nornerio.integrated-client.design.game.card-interaction","swipe-select-event");
ccd.bindRoot(RT.mapUniqueKeys(new object[]{Keyword.intern(null,"event-id"), Keyword.intern("event-id","new-card-interact"), Keyword.intern(null,"interact-type"), Keyword.intern("interact-type","swipe-selector")}));
						ccd.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null,"private"), Magic.Constants.True, Keyword.intern(null,"source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"), 62, Keyword.intern(null,"start-column"), 2, Keyword.intern(null,"end-line"), 64, Keyword.intern(null,"end-column"), 50}), Keyword.intern(null,"column"), 2, Keyword.intern(null,"line"), 62, Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"}));
}
}
}
}
