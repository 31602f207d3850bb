/*
 * Sets up the card-advisor Clojure namespace, binds its default pick-card-assistant
 * configurations, and defines the function objects that decide which cards to select or unselect
 * when the player clicks a card. GameBootstrap.Initialize runs the setup in order: switch into the
 * namespace, refer clojure.core, require clojure.set and card-logic, record the lib as loaded,
 * then bind gd-default, basic-cfg and game-type->default-cfg. CardAdvisorConfigLookup chooses a
 * user's own config or the default for a game type. On a click, SelectAdviseCore first asks
 * AdviseGroupSelector for the rest of the clicked card's group, and otherwise calls the advise-seq
 * var; AdviseSeq recurses through that same var, dropping earlier picks until card-logic finds a
 * move. The small matcher classes hold their captured value in an instance field that must be set
 * before they are invoked.
 */
using System.Reflection;

[assembly: AssemblyVersion("0.0.0.0")]

/// <summary>
/// Entry point that loads the namespace. The calls run in a fixed order because later ones read
/// vars that earlier ones bind.
/// </summary>
public static class GameBootstrap
{
  public static void Initialize()
  {
    // Must run first: it makes card-advisor the current namespace and loads card-logic and
    // clojure.set, whose functions the advice code calls later.
    global::nornerio.integrated_client.design.game.card.card_ui_expr_0.Evaluate();
    // gd-default must be bound before card_advisor_expr_2 runs, because that step copies
    // gd-default's current root into game-type->default-cfg. In the other order, the map would not
    // hold the gd config.
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_0.Evaluate();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_1.Evaluate();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_2.Evaluate();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_3.eval();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_4.eval();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_5.eval();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_6.eval();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_7.eval();
    global::nornerio.integrated_client.design.game.card.card_advisor_expr_8.eval();
  }
}

/// <summary>
/// Zero-argument function that performs the namespace's refer and require steps. card_ui_expr_0
/// constructs and invokes it once during setup.
/// </summary>
public class RequireReferLoader : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Var ReferVar;
  internal static global::clojure.lang.Var RequireVar;

  /// <summary>
  /// Resolves the refer and require vars once per process. invoke reads their root values on each
  /// call, so it uses whatever those vars hold at that moment.
  /// </summary>
  static RequireReferLoader()
  {
    global::RequireReferLoader.ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
    global::RequireReferLoader.RequireVar = global::clojure.lang.RT.var("clojure.core", "require");
  }

  /// <summary>
  /// Refers clojure.core and requires clojure.set and card-logic (as move-logic).
  /// </summary>
  public override object invoke()
  {
    // An empty binding frame is pushed here and popped in the finally block, so the thread's
    // binding stack stays balanced even if refer or require throws.
    global::clojure.lang.Var.pushThreadBindings(global::clojure.lang.PersistentArrayMap.EMPTY);
    try
    {
      ((global::clojure.lang.IFn) global::RequireReferLoader.ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern((string) null, "clojure.core"));
      // Requires clojure.set as is and card-logic under the alias move-logic. The value require
      // returns becomes this function's result.
      return ((global::clojure.lang.IFn) global::RequireReferLoader.RequireVar.getRawRoot()).invoke(global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "clojure.set")), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "nornerio.integrated-client.design.game.card.card-logic"), global::clojure.lang.Keyword.intern((string) null, "as"), global::clojure.lang.Symbol.intern((string) null, "move-logic")));
    }
    finally
    {
      global::clojure.lang.Var.popThreadBindings();
    }
  }

  /// <summary>
  /// Only a call with zero arguments is accepted.
  /// </summary>
  public override bool HasArity(int argcount)
  {
    if (argcount != 0)
      return false;
    return true;
  }
}

public class MarkLibLoaded : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Var DerefVar;
  internal static global::clojure.lang.Var CommuteVar;
  internal static global::clojure.lang.Var ConjVar;

  static MarkLibLoaded()
  {
    global::MarkLibLoaded.DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
    global::MarkLibLoaded.CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
    global::MarkLibLoaded.ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
  }

  public override object invoke()
  {
    // Derefs the *loaded-libs* var to get its ref and commutes conj of the namespace symbol onto
    // the set it holds. commute only works inside a transaction, so card_ui_expr_0 runs this
    // through LockingTransaction.runInTransaction. If the symbol is already present, conj leaves
    // the set unchanged.
    return ((global::clojure.lang.IFn) global::MarkLibLoaded.CommuteVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::MarkLibLoaded.DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*")), global::MarkLibLoaded.ConjVar.getRawRoot(), global::clojure.lang.Symbol.intern((string) null, "nornerio.integrated-client.design.game.card.card-advisor"));
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 0)
      return false;
    return true;
  }
}

namespace nornerio.integrated_client.design.game.card
{
  /// <summary>
  /// Namespace setup step. Its order matters: refer and require act on the namespace that in-ns has
  /// just made current.
  /// </summary>
  public static class card_ui_expr_0
  {
    public static void Evaluate()
    {
      ((global::clojure.lang.IFn) global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(global::clojure.lang.Symbol.intern((string) null, "nornerio.integrated-client.design.game.card.card-advisor"));
      ((global::clojure.lang.IFn) new global::RequireReferLoader()).invoke();
      object registered;
      // The namespace symbol is compared with clojure.core. The two constants differ, so the else
      // branch runs and the lib is marked loaded inside a transaction.
      if (global::clojure.lang.Symbol.intern((string) null, "nornerio.integrated-client.design.game.card.card-advisor").Equals((object) global::clojure.lang.Symbol.intern((string) null, "clojure.core")))
        registered = (object) null;
      else
        registered = (object) global::clojure.lang.LockingTransaction.runInTransaction((global::clojure.lang.IFn) new global::MarkLibLoaded());
    }
  }

  public static class card_advisor_expr_0
  {
    public static void Evaluate()
    {
      // RT.var interns the var in card-advisor and creates it if it is absent, so binding its root
      // works without any earlier definition.
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "gd-default");
      // The root becomes the full gd config. enable?, group-selection?, group-first-leading?,
      // avoid-rare? and sliding-update-picked? are true, and group-first-following? is false. The
      // keys are namespaced under pick-card-assistant, which is how AdviseSeq, AdviseGroupSelector
      // and CardAutoSelectorLink read them.
      var.bindRoot((object) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "enable?"), (object) global::Magic.Constants.True, (object) global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "group-selection?"), (object) global::Magic.Constants.True, (object) global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "group-first-leading?"), (object) global::Magic.Constants.True, (object) global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "group-first-following?"), (object) global::Magic.Constants.False, (object) global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "avoid-rare?"), (object) global::Magic.Constants.True, (object) global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "sliding-update-picked?"), (object) global::Magic.Constants.True));
      // Replaces the var's metadata with its source-span, line, column and file entries.
      var.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) null, "source-span"), (object) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 27, (object) global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, (object) global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 33, (object) global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 54), (object) global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, (object) global::clojure.lang.Keyword.intern((string) null, "line"), (object) 27, (object) global::clojure.lang.Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }

  public static class card_advisor_expr_1
  {
    public static void Evaluate()
    {
      // basic-cfg is the fallback config for any game type that has no entry of its own in
      // game-type->default-cfg.
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "basic-cfg");
      // Only enable? is set. Every other flag is absent, so RT.get returns nil and the readers
      // treat it as off. For example, AdviseGroupSelector returns nil at once and AdviseSeq does
      // not slide. CardAutoSelectorLink still runs, with avoid-rare? passed as false.
      var.bindRoot((object) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "enable?"), (object) global::Magic.Constants.True));
      // Besides the source location, this metadata carries a :doc string describing this default.
      var.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) null, "doc"), (object) "gd之外的默认配置，仅开启选牌助手", (object) global::clojure.lang.Keyword.intern((string) null, "source-span"), (object) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 35, (object) global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, (object) global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 37, (object) global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 39), (object) global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, (object) global::clojure.lang.Keyword.intern((string) null, "line"), (object) 35, (object) global::clojure.lang.Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }

  public static class card_advisor_expr_2
  {
    public static void Evaluate()
    {
      // Table from game-type keyword to default config, read by CardAdvisorConfigLookup.
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "game-type->default-cfg");
      // Maps :gd to the value gd-default holds at this moment. The map keeps that value, so
      // rebinding gd-default afterwards does not change it.
      var.bindRoot((object) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) null, "gd"), (object) global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "gd-default").getRawRoot()));
      var.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) null, "source-span"), (object) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 39, (object) global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, (object) global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 40, (object) global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 20), (object) global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, (object) global::clojure.lang.Keyword.intern((string) null, "line"), (object) 39, (object) global::clojure.lang.Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }
}

/// <summary>
/// Two-argument config lookup taking opts and a game type. A user's own assistant config wins;
/// otherwise the game type's default is used, and otherwise basic-cfg.
/// </summary>
public class CardAdvisorConfigLookup : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword SelfUsernameKey = global::clojure.lang.Keyword.intern("design", "self-username");
  internal static global::clojure.lang.Keyword UserPickCardAssistantKey = global::clojure.lang.Keyword.intern("design", "f-user-pick-card-assistant");
  /// <summary>
  /// The config vars are resolved when the class initialises, but their roots are read on each
  /// call, so a later rebinding of them is seen.
  /// </summary>
  internal static global::clojure.lang.Var GameTypeDefaultCfgVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "game-type->default-cfg");
  internal static global::clojure.lang.Var BasicCfgVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "basic-cfg");
  internal static global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  internal static global::clojure.lang.Var SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");

  public override object invoke(object opts, object game_type)
  {
    object optsArg = opts;
    object isSeq = ((global::clojure.lang.IFn) global::CardAdvisorConfigLookup.SeqPredicateVar.getRawRoot()).invoke(optsArg);
    // opts may arrive as a seq of alternating keys and values, as keyword-style rest arguments do,
    // and is then turned into a hash map. A map is used as given.
    object c = (isSeq is bool ? (bool) isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn) global::CardAdvisorConfigLookup.SeqVar.getRawRoot()).invoke((object) (global::clojure.lang.ISeq) optsArg)) : optsArg;
    // The value under :design/f-user-pick-card-assistant is cast to IFn and called with the
    // username, so opts must hold a callable there. A nil value would fail at the call.
    object user_cfg_fn = global::clojure.lang.RT.get(c, (object) global::CardAdvisorConfigLookup.UserPickCardAssistantKey);
    object username = global::clojure.lang.RT.get(c, (object) global::CardAdvisorConfigLookup.SelfUsernameKey);
    object user_cfg = ((global::clojure.lang.IFn) user_cfg_fn).invoke(username);
    // Any truthy user config, meaning anything but nil or false, is returned as is. It is not
    // merged with the defaults.
    if (user_cfg is bool ? (bool) user_cfg : user_cfg != null)
      return user_cfg;
    // Falls back to the defaults by game type, with basic-cfg as the not-found value. :gd yields
    // gd-default; any other game type, including nil, yields basic-cfg.
    return global::clojure.lang.RT.get(global::CardAdvisorConfigLookup.GameTypeDefaultCfgVar.getRawRoot(), game_type, global::CardAdvisorConfigLookup.BasicCfgVar.getRawRoot());
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 2)
      return false;
    return true;
  }
}

/// <summary>
/// keep-indexed callback. It reads :card-id directly on the card, unlike CardIdEquals, which reads
/// :id inside :card.
/// </summary>
public class CardIdMatcher : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword CardIdKey = global::clojure.lang.Keyword.intern((string) null, "card-id");
  internal static global::clojure.lang.Var EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
  /// <summary>
  /// Set by RemoveFirstById right after construction, before the matcher is handed to keep-indexed.
  /// </summary>
  internal object CardId;

  public override object invoke(object index, object card)
  {
    object sameId = ((global::clojure.lang.IFn) global::CardIdMatcher.EqualsVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::CardIdMatcher.CardIdKey).invoke(card), this.CardId);
    // Returning nil for a non-matching card makes keep-indexed skip it, so only the indices of
    // matching cards come out.
    if (!(sameId is bool ? (bool) sameId : sameId != null))
      return (object) null;
    return index;
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 2)
      return false;
    return true;
  }
}

/// <summary>
/// Removes the first card whose :card-id equals the given id from a vector of cards.
/// </summary>
public class RemoveFirstById : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword CardIdKey = global::clojure.lang.Keyword.intern((string) null, "card-id");
  internal static global::clojure.lang.Var IntoVar = global::clojure.lang.RT.var("clojure.core", "into");
  internal static global::clojure.lang.Var FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
  internal static global::clojure.lang.Var IncVar = global::clojure.lang.RT.var("clojure.core", "inc");
  internal static global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");
  internal static global::clojure.lang.Var SubvecVar = global::clojure.lang.RT.var("clojure.core", "subvec");
  internal static global::clojure.lang.Var EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
  internal static global::clojure.lang.Var KeepIndexedVar = global::clojure.lang.RT.var("clojure.core", "keep-indexed");

  public override object invoke(object cards, object card_id)
  {
    global::clojure.lang.IFn firstFn = (global::clojure.lang.IFn) global::RemoveFirstById.FirstVar.getRawRoot();
    global::clojure.lang.IFn keepIndexedFn = (global::clojure.lang.IFn) global::RemoveFirstById.KeepIndexedVar.getRawRoot();
    global::CardIdMatcher matcher = new global::CardIdMatcher();
    matcher.CardId = card_id;
    // keep-indexed is lazy, so first stops scanning at the first match. Later cards with the same
    // id are kept.
    object foundIndex = firstFn.invoke(keepIndexedFn.invoke((object) matcher, cards));
    // With no match, the input is returned itself, unchanged.
    if (!(foundIndex is bool ? (bool) foundIndex : foundIndex != null))
      return (object) cards;
    object index = foundIndex;
    // Rebuilds a vector around the found index: the part before it and the part after it are
    // concatenated and poured into a new vector. With cards [a b c] and b at index 1, this is [a]
    // plus [c], giving [a c]. subvec requires cards to be a vector.
    return ((global::clojure.lang.IFn) global::RemoveFirstById.IntoVar.getRawRoot()).invoke((object) global::clojure.lang.PersistentVector.EMPTY, ((global::clojure.lang.IFn) global::RemoveFirstById.ConcatVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::RemoveFirstById.SubvecVar.getRawRoot()).invoke(cards, (object) 0L, index), ((global::clojure.lang.IFn) global::RemoveFirstById.SubvecVar.getRawRoot()).invoke(cards, ((global::clojure.lang.IFn) global::RemoveFirstById.IncVar.getRawRoot()).invoke(index))));
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 2)
      return false;
    return true;
  }
}

/// <summary>
/// Predicate that is true for an entry whose :group-rank equals GroupRank. AdviseGroupSelector uses
/// it to collect the clicked card's group.
/// </summary>
public class GroupRankMatcher : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword GroupRankKey = global::clojure.lang.Keyword.intern((string) null, "group-rank");
  internal static global::clojure.lang.Var EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
  internal object GroupRank;

  public override object invoke(object entry)
  {
    return ((global::clojure.lang.IFn) global::GroupRankMatcher.EqualsVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::GroupRankMatcher.GroupRankKey).invoke(entry), this.GroupRank);
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 1)
      return false;
    return true;
  }
}

/// <summary>
/// Predicate over moves. It delegates to card-logic's move-content-match?, passing the move first
/// and the captured cards second.
/// </summary>
public class MoveContentMatcher : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Var MoveContentMatchVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-content-match?");
  /// <summary>
  /// Set by whoever creates the matcher, before it is passed to filter or some.
  /// </summary>
  internal object cards;

  public override object invoke(object move)
  {
    return ((global::clojure.lang.IFn) global::MoveContentMatcher.MoveContentMatchVar.getRawRoot()).invoke(move, this.cards);
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 1)
      return false;
    return true;
  }
}

/// <summary>
/// Given cards, looks up the moves stored under their count in CountIndex and returns the first
/// truthy move-content-match? result, or nil.
/// </summary>
public class HasMatchForCount : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Var MoveContentMatchVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-content-match?");
  internal static global::clojure.lang.Var SomeVar = global::clojure.lang.RT.var("clojure.core", "some");
  internal static global::clojure.lang.Var CountVar = global::clojure.lang.RT.var("clojure.core", "count");
  internal object CountIndex;

  public override object invoke(object cards)
  {
    global::clojure.lang.IFn someFn = (global::clojure.lang.IFn) global::HasMatchForCount.SomeVar.getRawRoot();
    global::MoveContentMatcher matcher = new global::MoveContentMatcher();
    matcher.cards = cards;
    // CountIndex is keyed by card count, so 3 cards only test the moves stored under 3. A count
    // with no entry gives nil, and some over nil returns nil.
    return someFn.invoke((object) matcher, global::clojure.lang.RT.get(this.CountIndex, (object) global::clojure.lang.RT.count(cards)));
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 1)
      return false;
    return true;
  }
}

/// <summary>
/// Applies Inner to the :id inside an entry's :card. Inner may be a set, where membership gives the
/// id or nil, or any one-argument predicate, such as the complement of a set in
/// AdviseGroupSelector.
/// </summary>
public class CardIdSelector : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword CardKey = global::clojure.lang.Keyword.intern((string) null, "card");
  internal static global::clojure.lang.Keyword IdKey = global::clojure.lang.Keyword.intern((string) null, "id");
  /// <summary>
  /// Must be callable. SelectAdviseCore substitutes an empty set when the selected ids are missing,
  /// so a set is what it holds there.
  /// </summary>
  internal object Inner;

  public override object invoke(object entry)
  {
    return ((global::clojure.lang.IFn) this.Inner).invoke(((global::clojure.lang.IFn) global::CardIdSelector.IdKey).invoke(((global::clojure.lang.IFn) global::CardIdSelector.CardKey).invoke(entry)));
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 1)
      return false;
    return true;
  }
}

/// <summary>
/// Closure object for group advice. SelectAdviseCore sets Config, Candidates, Picked and Matches
/// before invoking it, and invoke reads those four fields.
/// </summary>
public class AdviseGroupSelector : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword AutoSelectorKey = global::clojure.lang.Keyword.intern((string) null, "auto-selector");
  internal static global::clojure.lang.Keyword SlidingUpdatePickedKey = global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "sliding-update-picked?");
  internal static global::clojure.lang.Keyword UserSelectMatchKey = global::clojure.lang.Keyword.intern((string) null, "user-select-match");
  internal static global::clojure.lang.Keyword GroupMustAddKey = global::clojure.lang.Keyword.intern((string) null, "group-must-add");
  internal static global::clojure.lang.Keyword MustAddKey = global::clojure.lang.Keyword.intern((string) null, "must-add");
  internal static global::clojure.lang.Keyword CardIdKey = global::clojure.lang.Keyword.intern((string) null, "card-id");
  internal static global::clojure.lang.Keyword GroupMatchKey = global::clojure.lang.Keyword.intern((string) null, "group-match");
  internal static global::clojure.lang.Keyword CardKey = global::clojure.lang.Keyword.intern((string) null, "card");
  internal static global::clojure.lang.Keyword SlidingForgetKey = global::clojure.lang.Keyword.intern((string) null, "sliding-forget");
  internal static global::clojure.lang.Keyword UserSelectMustAddKey = global::clojure.lang.Keyword.intern((string) null, "user-select-must-add");
  internal static global::clojure.lang.Keyword IdKey = global::clojure.lang.Keyword.intern((string) null, "id");
  internal static global::clojure.lang.Keyword MatchKey = global::clojure.lang.Keyword.intern((string) null, "match");
  internal static global::clojure.lang.Var GroupByVar = global::clojure.lang.RT.var("clojure.core", "group-by");
  internal static global::clojure.lang.Var NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
  internal static global::clojure.lang.Var FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
  internal static global::clojure.lang.Var DropVar = global::clojure.lang.RT.var("clojure.core", "drop");
  internal static global::clojure.lang.Var StrVar = global::clojure.lang.RT.var("clojure.core", "str");
  internal static global::clojure.lang.Var ApplyVar = global::clojure.lang.RT.var("clojure.core", "apply");
  internal static global::clojure.lang.Var ReduceVar = global::clojure.lang.RT.var("clojure.core", "reduce");
  internal static global::clojure.lang.Var RemoveFirstByIdVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "remove-first-by-id");
  internal static global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");
  internal static global::clojure.lang.Var TakeWhileVar = global::clojure.lang.RT.var("clojure.core", "take-while");
  internal static global::clojure.lang.Var CompVar = global::clojure.lang.RT.var("clojure.core", "comp");
  internal static global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  internal static global::clojure.lang.Var DissocVar = global::clojure.lang.RT.var("clojure.core", "dissoc");
  internal static global::clojure.lang.Var MapVar = global::clojure.lang.RT.var("clojure.core", "map");
  internal static global::clojure.lang.Var CountVar = global::clojure.lang.RT.var("clojure.core", "count");
  internal static global::clojure.lang.Var SubvecVar = global::clojure.lang.RT.var("clojure.core", "subvec");
  internal static global::clojure.lang.Var BooleanVar = global::clojure.lang.RT.var("clojure.core", "boolean");
  internal static global::clojure.lang.Var ConsVar = global::clojure.lang.RT.var("clojure.core", "cons");
  internal static global::clojure.lang.Var HashSetVar = global::clojure.lang.RT.var("clojure.core", "hash-set");
  internal global::clojure.lang.IObj Meta;
  internal object Candidates;
  internal object Picked;
  internal object Remaining;
  internal object Groups;
  internal object Leading;
  internal object Config;
  internal object Following;
  internal object Selected;
  internal object Matches;
  internal object Forgotten;
  internal object MustAdd;
  internal object GroupMatch;
  internal object UserMatch;
  internal object Result;
  internal object Rank;
  internal object Extra;

  /// <summary>
  /// Group selection: with the assistant's group-selection?, clicking a card of a group whose cards
  /// make up a move selects the rest of the group. Candidates holds the hand entries, Picked the
  /// selected ones, Matches the moves and Config the assistant config. The argument is the clicked
  /// entry; the result is an advice [moves select unselect new-selection] or nil.
  /// </summary>
  public override object invoke(object clicked)
  {
    // A falsy or absent group-selection? stops here. basic-cfg lacks the flag, so it gives no
    // group advice.
    if (!global::clojure.lang.RT.booleanCast(global::clojure.lang.RT.get(this.Config, global::clojure.lang.Keyword.intern("pick-card-assistant", "group-selection?"))))
      return (object) null;
    // An entry without a :group-rank belongs to no group and gets nil.
    object rank = global::clojure.lang.Keyword.intern((string) null, "group-rank").invoke(clicked);
    if (rank == null)
      return (object) null;
    global::GroupRankMatcher sameGroup = new global::GroupRankMatcher();
    sameGroup.GroupRank = rank;
    object filter = global::clojure.lang.RT.var("clojure.core", "filter").getRawRoot();
    // The group is every candidate that shares the clicked entry's rank, including the clicked
    // entry itself.
    object group = ((global::clojure.lang.IFn) filter).invoke(sameGroup, this.Candidates);
    // count realises the lazy filter. A group of fewer than two entries yields nil.
    if (global::clojure.lang.RT.count(group) < 2)
      return (object) null;
    global::MoveContentMatcher matcher = new global::MoveContentMatcher();
    // The moves are tested against the group's :card maps, not against the entries that wrap them.
    matcher.cards = ((global::clojure.lang.IFn) global::AdviseGroupSelector.MapVar.getRawRoot()).invoke(global::AdviseGroupSelector.CardKey, group);
    object moves = ((global::clojure.lang.IFn) filter).invoke(matcher, this.Matches);
    // If no move matches the whole group, returning nil lets SelectAdviseCore fall back to
    // advise-seq.
    if (((global::clojure.lang.IFn) global::AdviseGroupSelector.SeqVar.getRawRoot()).invoke(moves) == null)
      return (object) null;
    // Builds the set of the :id inside :card for every picked entry. With nothing picked, this is
    // an empty set.
    object pickedIds = ((global::clojure.lang.IFn) global::AdviseGroupSelector.ApplyVar.getRawRoot()).invoke(global::AdviseGroupSelector.HashSetVar.getRawRoot(), ((global::clojure.lang.IFn) global::AdviseGroupSelector.MapVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::AdviseGroupSelector.CompVar.getRawRoot()).invoke(global::AdviseGroupSelector.IdKey, global::AdviseGroupSelector.CardKey), this.Picked));
    global::CardIdSelector notPicked = new global::CardIdSelector();
    notPicked.Inner = ((global::clojure.lang.IFn) global::clojure.lang.RT.var("clojure.core", "complement").getRawRoot()).invoke(pickedIds);
    // Ids of the group entries not yet picked, in candidate order. For example, group ids 4, 5, 6
    // with 5 already picked give select (4 6).
    object select = ((global::clojure.lang.IFn) global::AdviseGroupSelector.MapVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::AdviseGroupSelector.CompVar.getRawRoot()).invoke(global::AdviseGroupSelector.IdKey, global::AdviseGroupSelector.CardKey), ((global::clojure.lang.IFn) filter).invoke(notPicked, group));
    // The advice leaves unselect and new-selection nil. A vector is truthy even when select is
    // empty, as when the whole group is already picked, so SelectAdviseCore still returns it.
    return global::clojure.lang.RT.vector(moves, select, null, null);
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 1)
      return false;
    return true;
  }
}

/// <summary>
/// Recursive advice search. Recursion goes through the advise-seq var rather than a loop, so each
/// dropped entry adds one call level.
/// </summary>
public class AdviseSeq : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword AutoSelectorKey = global::clojure.lang.Keyword.intern((string) null, "auto-selector");
  internal static global::clojure.lang.Keyword SlidingUpdatePickedKey = global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "sliding-update-picked?");
  internal static global::clojure.lang.Keyword StartLineKey = global::clojure.lang.Keyword.intern((string) null, "start-line");
  internal static global::clojure.lang.Keyword AvoidRareKey = global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "avoid-rare?");
  internal static global::clojure.lang.Keyword SourceSpanKey = global::clojure.lang.Keyword.intern((string) null, "source-span");
  internal static global::clojure.lang.Keyword UserSelectMatchKey = global::clojure.lang.Keyword.intern((string) null, "user-select-match");
  internal static global::clojure.lang.Keyword EndColumnKey = global::clojure.lang.Keyword.intern((string) null, "end-column");
  internal static global::clojure.lang.Keyword GroupSelectionKey = global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "group-selection?");
  internal static global::clojure.lang.Keyword GroupMustAddKey = global::clojure.lang.Keyword.intern((string) null, "group-must-add");
  internal static global::clojure.lang.Keyword MustAddKey = global::clojure.lang.Keyword.intern((string) null, "must-add");
  internal static global::clojure.lang.Keyword CardIdKey = global::clojure.lang.Keyword.intern((string) null, "card-id");
  internal static global::clojure.lang.Keyword GroupMatchKey = global::clojure.lang.Keyword.intern((string) null, "group-match");
  internal static global::clojure.lang.Keyword ColumnKey = global::clojure.lang.Keyword.intern((string) null, "column");
  internal static global::clojure.lang.Keyword CardKey = global::clojure.lang.Keyword.intern((string) null, "card");
  internal static global::clojure.lang.Keyword SlidingForgetKey = global::clojure.lang.Keyword.intern((string) null, "sliding-forget");
  internal static global::clojure.lang.Keyword UserSelectMustAddKey = global::clojure.lang.Keyword.intern((string) null, "user-select-must-add");
  internal static global::clojure.lang.Keyword GroupFirstFollowingKey = global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "group-first-following?");
  internal static global::clojure.lang.Keyword GroupRankKey = global::clojure.lang.Keyword.intern((string) null, "group-rank");
  internal static global::clojure.lang.Keyword LineKey = global::clojure.lang.Keyword.intern((string) null, "line");
  internal static global::clojure.lang.Keyword GroupFirstLeadingKey = global::clojure.lang.Keyword.intern((string) "pick-card-assistant", "group-first-leading?");
  internal static global::clojure.lang.Keyword IdKey = global::clojure.lang.Keyword.intern((string) null, "id");
  internal static global::clojure.lang.Keyword EndLineKey = global::clojure.lang.Keyword.intern((string) null, "end-line");
  internal static global::clojure.lang.Keyword StartColumnKey = global::clojure.lang.Keyword.intern((string) null, "start-column");
  internal static global::clojure.lang.Keyword MatchKey = global::clojure.lang.Keyword.intern((string) null, "match");
  internal static global::clojure.lang.Var GroupByVar = global::clojure.lang.RT.var("clojure.core", "group-by");
  internal static global::clojure.lang.Var NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
  internal static global::clojure.lang.Var SetDifferenceVar = global::clojure.lang.RT.var("clojure.set", "difference");
  internal static global::clojure.lang.Var FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
  internal static global::clojure.lang.Var SetIntersectionVar = global::clojure.lang.RT.var("clojure.set", "intersection");
  internal static global::clojure.lang.Var DropVar = global::clojure.lang.RT.var("clojure.core", "drop");
  internal static global::clojure.lang.Var AdviseSeqVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "advise-seq");
  internal static global::clojure.lang.Var StrVar = global::clojure.lang.RT.var("clojure.core", "str");
  internal static global::clojure.lang.Var MoveContentMatchVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-content-match?");
  internal static global::clojure.lang.Var ApplyVar = global::clojure.lang.RT.var("clojure.core", "apply");
  internal static global::clojure.lang.Var ReduceVar = global::clojure.lang.RT.var("clojure.core", "reduce");
  internal static global::clojure.lang.Var PartialVar = global::clojure.lang.RT.var("clojure.core", "partial");
  internal static global::clojure.lang.Var RemoveFirstByIdVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "remove-first-by-id");
  internal static global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");
  internal static global::clojure.lang.Var RemoveVar = global::clojure.lang.RT.var("clojure.core", "remove");
  internal static global::clojure.lang.Var SomeVar = global::clojure.lang.RT.var("clojure.core", "some");
  internal static global::clojure.lang.Var TakeWhileVar = global::clojure.lang.RT.var("clojure.core", "take-while");
  internal static global::clojure.lang.Var CompVar = global::clojure.lang.RT.var("clojure.core", "comp");
  internal static global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  internal static global::clojure.lang.Var ComplementVar = global::clojure.lang.RT.var("clojure.core", "complement");
  internal static global::clojure.lang.Var DissocVar = global::clojure.lang.RT.var("clojure.core", "dissoc");
  internal static global::clojure.lang.Var MapVar = global::clojure.lang.RT.var("clojure.core", "map");
  internal static global::clojure.lang.Var FilterVar = global::clojure.lang.RT.var("clojure.core", "filter");
  internal static global::clojure.lang.Var CountVar = global::clojure.lang.RT.var("clojure.core", "count");
  internal static global::clojure.lang.Var SubvecVar = global::clojure.lang.RT.var("clojure.core", "subvec");
  internal static global::clojure.lang.Var EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
  internal static global::clojure.lang.Var SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
  internal static global::clojure.lang.Var BooleanVar = global::clojure.lang.RT.var("clojure.core", "boolean");
  internal static global::clojure.lang.Var ConsVar = global::clojure.lang.RT.var("clojure.core", "cons");
  internal static global::clojure.lang.Var HashSetVar = global::clojure.lang.RT.var("clojure.core", "hash-set");
  internal static global::clojure.lang.Var CardsSubmatchAndMustAddVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-submatch-and-must-add");

  /// <summary>
  /// advise-seq: the cards to add so the picked entries begin a move. When no move takes all the
  /// picked cards, the earliest picked card other than the clicked one is dropped (unselected) and
  /// the rest tried again, as long as the assistant slides (sliding-update-picked?).
  /// [cfg moves picked candidates clicked-id dropped] -> [moves select unselect new-selection] or nil,
  /// select and unselect by card id.
  /// </summary>
  public override object invoke(object cfg, object moves, object picked, object candidates, object clickedId, object dropped)
  {
    // avoid-rare? is reduced to a real boolean before it is passed on.
    object avoidRare = global::clojure.lang.RT.booleanCast(global::clojure.lang.RT.get(cfg, global::AdviseSeq.AvoidRareKey)) ? (object) true : (object) false;
    // card-logic's cards-submatch-and-must-add receives the candidates, that flag, the entries
    // still picked and the moves. A truthy result is read as a vector holding moves at index 0 and
    // the cards to select at index 1.
    object r = ((global::clojure.lang.IFn) global::AdviseSeq.CardsSubmatchAndMustAddVar.getRawRoot()).invoke(candidates, avoidRare, picked, moves);
    if (global::clojure.lang.RT.booleanCast(r))
    {
      object select = ((global::clojure.lang.IFn) global::AdviseSeq.NthVar.getRawRoot()).invoke(r, (object) 1L, (object) null);
      // seq turns an empty select or an empty dropped list into nil. Unselect lists the ids of
      // every entry dropped along the way, most recently dropped first, because each step conses
      // onto dropped.
      return global::clojure.lang.RT.vector(((global::clojure.lang.IFn) global::AdviseSeq.NthVar.getRawRoot()).invoke(r, (object) 0L, (object) null), ((global::clojure.lang.IFn) global::AdviseSeq.SeqVar.getRawRoot()).invoke(select), ((global::clojure.lang.IFn) global::AdviseSeq.SeqVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::AdviseSeq.MapVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::AdviseSeq.CompVar.getRawRoot()).invoke(global::AdviseSeq.IdKey, global::AdviseSeq.CardKey), dropped)), (object) null);
    }
    // Sliding stops when fewer than two entries remain picked or sliding-update-picked? is off. If
    // nothing was dropped the answer is nil; otherwise only the dropped ids are unselected.
    if (global::clojure.lang.RT.count(picked) < 2 || !global::clojure.lang.RT.booleanCast(global::clojure.lang.RT.get(cfg, global::AdviseSeq.SlidingUpdatePickedKey)))
      return dropped == null ? (object) null : global::clojure.lang.RT.vector((object) null, (object) null, ((global::clojure.lang.IFn) global::AdviseSeq.MapVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::AdviseSeq.CompVar.getRawRoot()).invoke(global::AdviseSeq.IdKey, global::AdviseSeq.CardKey), dropped), (object) null);
    global::CardIdEquals isClicked = new global::CardIdEquals();
    isClicked.CardId = clickedId;
    // Takes the earliest picked entry whose id is not the clicked id, so the clicked card stays
    // while earlier picks slide out.
    object first = ((global::clojure.lang.IFn) global::AdviseSeq.FirstVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::AdviseSeq.RemoveVar.getRawRoot()).invoke(isClicked, picked));
    global::CardIdEquals isFirst = new global::CardIdEquals();
    isFirst.CardId = global::AdviseSeq.IdKey.invoke(global::AdviseSeq.CardKey.invoke(first));
    // remove drops every picked entry with that id, not just the first one.
    object rest = ((global::clojure.lang.IFn) global::AdviseSeq.RemoveVar.getRawRoot()).invoke(isFirst, picked);
    // Example: picked A B C with C clicked and no match. A is dropped and B C is tried. If there
    // is still no match, B is dropped and C alone is tried. That either matches, giving unselect
    // (B A), or, with one entry left, returns [nil nil (B A) nil].
    return ((global::clojure.lang.IFn) global::AdviseSeq.AdviseSeqVar.getRawRoot()).invoke(cfg, moves, rest, candidates, clickedId, ((global::clojure.lang.IFn) global::AdviseSeq.ConsVar.getRawRoot()).invoke(first, dropped));
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 6)
      return false;
    return true;
  }
}

/// <summary>
/// Builds a card-auto-selector hyperlink map from opts, cards and has_rare. It returns nil when the
/// assistant is off or there is nothing to select.
/// </summary>
public class CardAutoSelectorLink : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword HyperlinkTypeKey = global::clojure.lang.Keyword.intern("hyperlink", "type");
  internal static global::clojure.lang.Keyword AvoidRareKey = global::clojure.lang.Keyword.intern("pick-card-assistant", "avoid-rare?");
  internal static global::clojure.lang.Keyword CardAutoSelectorTypeKey = global::clojure.lang.Keyword.intern("hyperlink.type", "card-auto-selector");
  internal static global::clojure.lang.Keyword EnableKey = global::clojure.lang.Keyword.intern("pick-card-assistant", "enable?");
  internal static global::clojure.lang.Keyword SelectKey = global::clojure.lang.Keyword.intern((string) null, "select");
  internal static global::clojure.lang.Var NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
  internal static global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  internal static global::clojure.lang.Var SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
  internal static global::clojure.lang.Var CardsSubmatchAndMustAddVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-submatch-and-must-add");

  public override object invoke(object opts, object cards, object has_rare)
  {
    object optsArg = opts;
    object isSeq = ((global::clojure.lang.IFn) global::CardAutoSelectorLink.SeqPredicateVar.getRawRoot()).invoke(optsArg);
    // opts given as a seq of keys and values is turned into a hash map, as in
    // CardAdvisorConfigLookup.
    object c = (isSeq is bool ? (bool) isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn) global::CardAutoSelectorLink.SeqVar.getRawRoot()).invoke((object) (global::clojure.lang.ISeq) optsArg)) : optsArg;
    object enable = global::clojure.lang.RT.get(c, (object) global::CardAutoSelectorLink.EnableKey);
    object avoid_rare = global::clojure.lang.RT.get(c, (object) global::CardAutoSelectorLink.AvoidRareKey);
    // The enable? check comes before any card-logic work, so a disabled assistant costs only the
    // two lookups.
    if (!(enable is bool ? (bool) enable : enable != null))
      return (object) null;
    // An empty picked vector asks card-logic for a selection from scratch. avoid-rare? is reduced
    // to true or false, and an absent flag counts as false.
    object submatch = ((global::clojure.lang.IFn) global::CardAutoSelectorLink.CardsSubmatchAndMustAddVar.getRawRoot()).invoke(cards, global::clojure.lang.RT.booleanCast(avoid_rare) ? (object) global::Magic.Constants.True : (object) global::Magic.Constants.False, (object) global::clojure.lang.PersistentVector.EMPTY, has_rare);
    if (!(submatch is bool ? (bool) submatch : submatch != null))
      return (object) null;
    object result = submatch;
    object matched = ((global::clojure.lang.IFn) global::CardAutoSelectorLink.NthVar.getRawRoot()).invoke(result, (object) 0L, (object) null);
    object selection = ((global::clojure.lang.IFn) global::CardAutoSelectorLink.NthVar.getRawRoot()).invoke(result, (object) 1L, (object) null);
    // Only a non-empty selection produces a link. The selection goes into :select unchanged, under
    // :hyperlink/type :hyperlink.type/card-auto-selector.
    if (((global::clojure.lang.IFn) global::CardAutoSelectorLink.SeqVar.getRawRoot()).invoke(selection) != null)
      return (object) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys((object) global::CardAutoSelectorLink.HyperlinkTypeKey, (object) global::CardAutoSelectorLink.CardAutoSelectorTypeKey, (object) global::CardAutoSelectorLink.SelectKey, selection);
    return (object) null;
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 3)
      return false;
    return true;
  }
}

/// <summary>
/// Predicate that is true for an entry whose :card :id equals CardId. AdviseSeq and
/// SelectAdviseCore build one for each id they look for.
/// </summary>
public class CardIdEquals : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword CardKey = global::clojure.lang.Keyword.intern((string) null, "card");
  internal static global::clojure.lang.Keyword IdKey = global::clojure.lang.Keyword.intern((string) null, "id");
  internal static global::clojure.lang.Var EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
  /// <summary>
  /// Set right after construction, before the predicate is used.
  /// </summary>
  internal object CardId;

  public override object invoke(object entry)
  {
    return ((global::clojure.lang.IFn) global::CardIdEquals.EqualsVar.getRawRoot()).invoke(((global::clojure.lang.IFn) global::CardIdEquals.IdKey).invoke(((global::clojure.lang.IFn) global::CardIdEquals.CardKey).invoke(entry)), this.CardId);
  }

  public override bool HasArity(int argcount)
  {
    if (argcount != 1)
      return false;
    return true;
  }
}

/// <summary>
/// select-advise-core: the advice on a click of the card selector: the rest of the clicked card's
/// group when the group makes up a move, else what advise-seq finds for the selected entries.
/// [cfg moves session hyperlink candidates ctx] -> [moves select unselect new-selection] or nil.
/// </summary>
public class SelectAdviseCore : global::clojure.lang.AFunction
{
  internal static global::clojure.lang.Keyword CardKey = global::clojure.lang.Keyword.intern((string) null, "card");
  internal static global::clojure.lang.Keyword IdKey = global::clojure.lang.Keyword.intern((string) null, "id");
  internal static global::clojure.lang.Keyword CardSelectedIdsKey = global::clojure.lang.Keyword.intern("design", "card-selected-ids");
  internal static global::clojure.lang.Var FilterVar = global::clojure.lang.RT.var("clojure.core", "filter");
  internal static global::clojure.lang.Var SomeVar = global::clojure.lang.RT.var("clojure.core", "some");
  internal static global::clojure.lang.Var AdviseSeqVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "advise-seq");

  public override object invoke(object cfg, object moves, object session, object hyperlink, object candidates, object ctx)
  {
    // The clicked card's id is read from the hyperlink's :card :id.
    object clickedId = IdKey.invoke(CardKey.invoke(hyperlink));
    // A missing :design/card-selected-ids becomes an empty set, because CardIdSelector invokes
    // this value as a function.
    object selectedIds = CardSelectedIdsKey.invoke(ctx) ?? global::clojure.lang.PersistentHashSet.EMPTY;
    global::CardIdSelector isSelected = new global::CardIdSelector();
    isSelected.Inner = selectedIds;
    // picked keeps candidate order, not click order. That order decides which entry AdviseSeq
    // drops first.
    object picked = ((global::clojure.lang.IFn) FilterVar.getRawRoot()).invoke(isSelected, candidates);
    global::CardIdEquals isClicked = new global::CardIdEquals();
    isClicked.CardId = clickedId;
    // SomeEntry makes some return the matching entry itself rather than the predicate's boolean. A
    // clicked id that is not among the candidates gives nil.
    object clicked = ((global::clojure.lang.IFn) SomeVar.getRawRoot()).invoke(new global::SomeEntry() { Pred = isClicked }, candidates);
    global::AdviseGroupSelector group = new global::AdviseGroupSelector();
    group.Config = cfg;
    group.Candidates = candidates;
    group.Picked = picked;
    group.Matches = moves;
    // Group advice is tried only when the clicked entry was found among the candidates.
    object advice = clicked == null ? null : group.invoke(clicked);
    // Any truthy group advice wins and is returned as is.
    if (global::clojure.lang.RT.booleanCast(advice))
      return advice;
    // Otherwise advise-seq starts from all picked entries, with nil as the dropped list.
    return ((global::clojure.lang.IFn) AdviseSeqVar.getRawRoot()).invoke(cfg, moves, picked, candidates, clickedId, null);
  }

  public override bool HasArity(int argcount)
  {
    // Exactly six arguments are accepted.
    return argcount == 6;
  }
}

/// <summary>
/// Wraps a predicate for some. It returns the entry when Pred is truthy and nil otherwise, so some
/// yields the first matching entry itself.
/// </summary>
public class SomeEntry : global::clojure.lang.AFunction
{
  /// <summary>
  /// Must be set before use. SelectAdviseCore fills it in the object initializer.
  /// </summary>
  internal object Pred;

  public override object invoke(object entry)
  {
    return global::clojure.lang.RT.booleanCast(((global::clojure.lang.IFn) this.Pred).invoke(entry)) ? entry : null;
  }

  public override bool HasArity(int argcount)
  {
    return argcount == 1;
  }
}
