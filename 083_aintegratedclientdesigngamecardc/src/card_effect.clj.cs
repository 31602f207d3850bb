/*
 * Loads the card-effect namespace. It switches into the namespace, refers clojure.core, requires
 * the card-area utils as u and adds the namespace to *loaded-libs*. It then binds four colour
 * vars, card-with-effect and area-with-card-effect. area-with-card-effect reads :game-type from an
 * area state, binds whether it equals :gd as card-with-effect's first argument, and hands that
 * function to update-area-cards. card-with-effect picks one colour from a card's flags and writes
 * it under :card-effect/card-color, fetching colours from their vars on every call.
 */
using System;

/// <summary>
/// Runs the namespace's top-level forms in order. card_area_expr_1 is evaluated before the
/// card-effect forms.
/// </summary>
public static class CardAreaInitializer
{public static void Initialize()
{
// The namespace switch, refer and require happen before any var is bound, so update-area-cards is
// loaded before area-with-card-effect can call it.
nornerio.integrated_client.design.game.card.card_area_expr_1.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_0.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_1.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_2.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_3.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_4.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_5.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_6.eval();
nornerio.integrated_client.design.game.card.card_area.card_effect_expr_7.eval();
}
}
public class ReferRequireFunction : clojure.lang.AFunction{
/// <summary>
/// Both vars are resolved once by the static constructor and dereferenced through getRawRoot at
/// each call.
/// </summary>
internal static clojure.lang.Var ReferVar;

internal static clojure.lang.Var RequireVar;

static ReferRequireFunction()
{ReferVar = clojure.lang.RT.var("clojure.core","refer");
RequireVar = clojure.lang.RT.var("clojure.core","require");
}

public ReferRequireFunction()
{}
/// <summary>
/// Refers clojure.core and requires the card-area utils as u.
/// </summary>
public override Object invoke()
{clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
try
{((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null,"clojure.core"));
return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null,"nornerio.integrated-client.design.game.card.card-area.utils"),clojure.lang.Keyword.intern(null,"as"),clojure.lang.Symbol.intern(null,"u")));}
finally
{clojure.lang.Var.popThreadBindings();}}

public override bool HasArity(int n)
{if(n==0)
{return true;}
{return false;}}}
public class RefUpdateFunction : clojure.lang.AFunction{
internal static clojure.lang.Var DerefVar;

internal static clojure.lang.Var CommuteVar;

internal static clojure.lang.Var ConjVar;

static RefUpdateFunction()
{DerefVar = clojure.lang.RT.var("clojure.core","deref");
CommuteVar = clojure.lang.RT.var("clojure.core","commute");
ConjVar = clojure.lang.RT.var("clojure.core","conj");
}

public RefUpdateFunction()
{}
/// <summary>
/// commute on the *loaded-libs* ref conjoins this namespace's symbol, and a symbol already in the
/// set leaves it unchanged. commute only works inside a transaction, which card_area_expr_1 opens
/// with runInTransaction.
/// </summary>
public override Object invoke()
{return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core","*loaded-libs*")),ConjVar.getRawRoot(),clojure.lang.Symbol.intern(null,"nornerio.integrated-client.design.game.card.card-area.card-effect"));}

public override bool HasArity(int n)
{if(n==0)
{return true;}
{return false;}}}
namespace nornerio.integrated_client.design.game.card.card_area{
/// <summary>
/// Its eval has an empty body, so running it has no effect.
/// </summary>
public static class card_effect_expr_0
{public static void eval()
{
}
}
}

/// <summary>
/// Root of card-with-effect. Keywords and vars are resolved once by the static constructor, but
/// colour values are fetched from their vars on each call.
/// </summary>
public class CardColorSelector : clojure.lang.AFunction{
internal static clojure.lang.Keyword SuitOffsetKeyword;

internal static clojure.lang.Keyword InvalidForOutKeyword;

internal static clojure.lang.Keyword CardColorKeyword;

internal static clojure.lang.Keyword DragTargetKeyword;

internal static clojure.lang.Keyword HighlightKeyword;

internal static clojure.lang.Keyword SelectedKeyword;

/// <summary>
/// These four colour vars are bound by card_effect_expr_1 to _4, which must have run before invoke
/// is first called.
/// </summary>
internal static clojure.lang.Var InvalidColorVar;

internal static clojure.lang.Var DragTargetColorVar;

internal static clojure.lang.Var AssocVar;

internal static clojure.lang.Var SeqVar;

internal static clojure.lang.Var SelectedColorVar;

internal static clojure.lang.Var HighlightColorVar;

internal static clojure.lang.Var IsSeqVar;

static CardColorSelector()
{SuitOffsetKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword(null, "suit-offset"));
InvalidForOutKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword(null, "invalid-for-out"));
CardColorKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword("card-effect", "card-color"));
DragTargetKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword(null, "drag-target?"));
HighlightKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword(null, "highlight?"));
SelectedKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword(null, "selected?"));
InvalidColorVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","invalid-color");
DragTargetColorVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","drag-target-color");
AssocVar = clojure.lang.RT.var("clojure.core","assoc");
SeqVar = clojure.lang.RT.var("clojure.core","seq");
SelectedColorVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","selected-color");
HighlightColorVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","highlight-color");
IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
}

public CardColorSelector()
{}

/// <summary>
/// Takes the card and its state and returns the state map with its colour keys set. Only arity 2 is
/// accepted.
/// </summary>
public override Object invoke(Object card,Object cardState)
{Object cardMap = clojure.lang.RT.booleanCast(((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(cardState))?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(cardState)):cardState;
// cardMap is cardState itself, or a hash map built from it when cardState is a seq of alternating
// keys and values; a flag missing from the map reads as nil and counts as false.
Object invalidForOut = clojure.lang.RT.get(cardMap,InvalidForOutKeyword);
Object selected = clojure.lang.RT.get(cardMap,SelectedKeyword);
Object dragTarget = clojure.lang.RT.get(cardMap,DragTargetKeyword);
Object highlight = clojure.lang.RT.get(cardMap,HighlightKeyword);
// Example: selected? and highlight? both true with a truthy first argument give selected-color;
// the same flags with a false first argument give highlight-color; no flag set gives nil.
Object color;
// The order sets the priority when several flags are true: selected, then drag target, then
// highlight, then invalid-for-out. Selected counts only when card is truthy, so a selected state
// with a nil or false card falls through to the later checks.
if(clojure.lang.RT.booleanCast(selected)&&clojure.lang.RT.booleanCast(card))
{color = SelectedColorVar.getRawRoot();}
else if(clojure.lang.RT.booleanCast(dragTarget))
{color = DragTargetColorVar.getRawRoot();}
else if(clojure.lang.RT.booleanCast(highlight))
{color = HighlightColorVar.getRawRoot();}
else if(clojure.lang.RT.booleanCast(invalidForOut))
{color = InvalidColorVar.getRawRoot();}
else
{color = null;}
// Always returns the map with suit-offset set to nil and card-effect/card-color set to the chosen
// colour. Every other key is kept, the flags included.
return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(cardMap,SuitOffsetKeyword,null,CardColorKeyword,color);}

public override bool HasArity(int n)
{if(n==2)
{return true;}
{return false;}}}
/// <summary>
/// Root of area-with-card-effect: it colours every card of an area state through card-with-effect.
/// </summary>
public class AreaCardEffectUpdater : clojure.lang.AFunction{
internal static clojure.lang.Keyword GameTypeKeyword;

internal static clojure.lang.Keyword GdKeyword;

internal static clojure.lang.Var CardWithEffectVar;

internal static clojure.lang.Var PartialVar;

internal static clojure.lang.Var SeqVar;

internal static clojure.lang.Var EqualsVar;

internal static clojure.lang.Var IsSeqVar;

internal static clojure.lang.Var UpdateAreaCardsVar;

static AreaCardEffectUpdater()
{GameTypeKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword(null, "game-type"));
GdKeyword = ((clojure.lang.Keyword)(Object)clojure.lang.RT.keyword(null, "gd"));
CardWithEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","card-with-effect");
PartialVar = clojure.lang.RT.var("clojure.core","partial");
SeqVar = clojure.lang.RT.var("clojure.core","seq");
EqualsVar = clojure.lang.RT.var("clojure.core","=");
IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
UpdateAreaCardsVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.utils","update-area-cards");
}

public AreaCardEffectUpdater()
{}

/// <summary>
/// Only arity 3 is accepted, even though just the state argument is used.
/// </summary>
public override Object invoke(Object context,Object area,Object state)
{Object stateMap = clojure.lang.RT.booleanCast(((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state))?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(state)):state;
// Example: a state with :game-type :gd lets selected cards take selected-color; any other
// game-type makes them fall through to the drag-target, highlight or invalid-for-out colour.
Object gameType = clojure.lang.RT.get(stateMap,GameTypeKeyword);
// The game-type test runs once per call, and its result is bound as the first argument of
// card-with-effect. Each card in the area therefore gets the same true or false, which is true
// only when game-type is :gd. A missing game-type gives false. context and area are not passed on;
// update-area-cards gets only the state map and the partial function.
return ((clojure.lang.IFn)UpdateAreaCardsVar.getRawRoot()).invoke(stateMap,((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(CardWithEffectVar.getRawRoot(),((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(GdKeyword,gameType)));}

public override bool HasArity(int n)
{if(n==3)
{return true;}
{return false;}}}
namespace nornerio.integrated_client.design.game.card.card_area{
/// <summary>
/// Its eval body is empty, like card_effect_expr_0.
/// </summary>
public static class card_effect_expr_7
{public static void eval()
{
}
}
}
namespace nornerio.integrated_client.design.game.card.card_area{
/// <summary>
/// Binds selected-color to a colour string and replaces the var's metadata with :doc and :file.
/// </summary>
public static class card_effect_expr_1
{public static void eval()
{clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","selected-color");
// CardColorSelector reads this root on every call, so rebinding the var changes the colour of
// cards coloured afterwards.
v.bindRoot("#8FB8FFFF");
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"doc"),"Colour of a selected card (gd)",clojure.lang.Keyword.intern(null,"file"),"nornerio/integrated_client/design/game/card/card_area/card_effect.clj"));
}
}
/// <summary>
/// highlight-color is the third choice in CardColorSelector's order, after the selected and
/// drag-target colours.
/// </summary>
public static class card_effect_expr_2
{public static void eval()
{clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","highlight-color");
v.bindRoot("#FFE680FF");
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"doc"),"Colour of a highlighted card",clojure.lang.Keyword.intern(null,"file"),"nornerio/integrated_client/design/game/card/card_area/card_effect.clj"));
}
}
/// <summary>
/// invalid-color is the last choice: it applies only when no earlier flag wins and invalid-for-out
/// is true.
/// </summary>
public static class card_effect_expr_3
{public static void eval()
{clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","invalid-color");
v.bindRoot("#9A9A9AFF");
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"doc"),"Colour of a card that cannot be played",clojure.lang.Keyword.intern(null,"file"),"nornerio/integrated_client/design/game/card/card_area/card_effect.clj"));
}
}
/// <summary>
/// drag-target-color is the second choice, so it wins over highlight and invalid-for-out but not
/// over a selected card with a truthy first argument.
/// </summary>
public static class card_effect_expr_4
{public static void eval()
{clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","drag-target-color");
v.bindRoot("#9CFF9CFF");
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"doc"),"Colour of a card under a drag",clojure.lang.Keyword.intern(null,"file"),"nornerio/integrated_client/design/game/card/card_area/card_effect.clj"));
}
}
public static class card_effect_expr_5
{public static void eval()
{clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","card-with-effect");
// The arglist [gd? card] gives the argument order: the first argument is the flag tested together
// with selected?, the second the card state map.
v.bindRoot(new CardColorSelector());
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"arglists"),clojure.lang.PersistentList.create(new Object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null,"gd?"),clojure.lang.Symbol.intern(null,"card"))}),clojure.lang.Keyword.intern(null,"doc"),"Card with :card-effect/card-color from its flags; selected cards are coloured in gd only",clojure.lang.Keyword.intern(null,"file"),"nornerio/integrated_client/design/game/card/card_area/card_effect.clj"));
}
}
public static class card_effect_expr_6
{public static void eval()
{clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect","area-with-card-effect");
// The arglist names ctx, event and card-area; AreaCardEffectUpdater reads only the third.
v.bindRoot(new AreaCardEffectUpdater());
v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"arglists"),clojure.lang.PersistentList.create(new Object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null,"ctx"),clojure.lang.Symbol.intern(null,"event"),clojure.lang.Symbol.intern(null,"card-area"))}),clojure.lang.Keyword.intern(null,"doc"),"Card area whose cards carry their effect colour",clojure.lang.Keyword.intern(null,"file"),"nornerio/integrated_client/design/game/card/card_area/card_effect.clj"));
}
}
}
namespace nornerio.integrated_client.design.game.card{
/// <summary>
/// Enters the card-effect namespace, refers and requires through ReferRequireFunction, then records
/// the namespace as loaded.
/// </summary>
public static class card_area_expr_1
{public static void eval()
{((clojure.lang.IFn)clojure.lang.RT.var("clojure.core","in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null,"nornerio.integrated-client.design.game.card.card-area.card-effect"));
((clojure.lang.IFn)new ReferRequireFunction()).invoke();
// runInTransaction supplies the transaction that RefUpdateFunction's commute needs.
clojure.lang.LockingTransaction.runInTransaction(new RefUpdateFunction());
}
}
}
