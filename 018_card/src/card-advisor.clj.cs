/*
 * Turns a card hyperlink into an auto-selection hyperlink map when the pick-card assistant is
 * enabled in the options and the candidates pass a card-id check. Options arriving as a seq are
 * first turned into a map. The call then goes to select-advise-core, and slots 1 to 3 of its
 * returned advice become the select, unselect and new-selection entries. The keywords and vars
 * interned once in the static constructor are shared by every call.
 */
using clojure.lang;

public class CardAutoSelector : AFunction
{

  #region Initialization

  static CardAutoSelector()
  {
    // Vars are looked up here, but their roots are read through getRawRoot on each invoke, so a
    // later redefinition of a var takes effect.
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    UnselectKey = Keyword.intern(null, "unselect");
    CardKey = Keyword.intern(null, "card");
    CardAutoSelectorKey = Keyword.intern("hyperlink.type", "card-auto-selector");
    IdKey = Keyword.intern(null, "id");
    EnableKey = Keyword.intern("pick-card-assistant", "enable?");
    SelectKey = Keyword.intern(null, "select");
    NewSelectionKey = Keyword.intern(null, "new-selection");
    NthVar = RT.var("clojure.core", "nth");
    SomeVar = RT.var("clojure.core", "some");
    AssocVar = RT.var("clojure.core", "assoc");
    SeqVar = RT.var("clojure.core", "seq");
    EqualsVar = RT.var("clojure.core", "=");
    IsSeqVar = RT.var("clojure.core", "seq?");
    SelectAdviseCoreVar = RT.var("nornerio.integrated-client.design.game.card.card-advisor", "select-advise-core");
  }

  #endregion
  

  #region Fields

  internal static Keyword HyperlinkTypeKey;
  internal static Keyword UnselectKey;
  internal static Keyword CardKey;
  internal static Keyword CardAutoSelectorKey;
  internal static Keyword IdKey;
  internal static Keyword EnableKey;
  internal static Keyword SelectKey;
  internal static Keyword NewSelectionKey;
  internal static Var NthVar;
  internal static Var SomeVar;
  internal static Var AssocVar;
  internal static Var SeqVar;
  internal static Var EqualsVar;
  internal static Var IsSeqVar;
  internal static Var SelectAdviseCoreVar;

  #endregion
  

  #region Functions

  private static bool IsTruthy(object value)
  {
    // Clojure truthiness: only null and boxed false count as false, so 0 and empty collections
    // count as true.
    return value is bool ? (bool)value : value != null;
  }

  public override object invoke(object config, object state, object session, object hyperlink, object candidates, object context)
  {
    // A seq of alternating keys and values, such as (:pick-card-assistant/enable? true), becomes a
    // hash map so RT.get can look up the flag.
    object options = IsTruthy(((IFn)IsSeqVar.getRawRoot()).invoke(config))
      ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(config))
      : config;
    object enabled = RT.get(options, EnableKey);
    object cardId = IdKey.invoke(CardKey.invoke(hyperlink));

    // If the flag is falsy, some is never called and the method returns null.
    object applicable = enabled;
    if (IsTruthy(enabled))
    {
      CardIdEquals matcher = new CardIdEquals();
      matcher.CardId = cardId;
      // some yields the first truthy result of the matcher over candidates, so null or empty
      // candidates give null.
      applicable = ((IFn)SomeVar.getRawRoot()).invoke(matcher, candidates);
    }
    if (!IsTruthy(applicable))
      return null;

    object advice = ((IFn)SelectAdviseCoreVar.getRawRoot()).invoke(options, state, session, hyperlink, candidates, context);
    if (!IsTruthy(advice))
      return null;

    // nth with a null default gives null for a short advice instead of throwing, and slot 0 is
    // never read.
    object select = ((IFn)NthVar.getRawRoot()).invoke(advice, 1L, null);
    object unselect = ((IFn)NthVar.getRawRoot()).invoke(advice, 2L, null);
    object newSelection = ((IFn)NthVar.getRawRoot()).invoke(advice, 3L, null);
    if (!IsTruthy(select) && !IsTruthy(unselect) && !IsTruthy(newSelection))
      return null;

    // The type entry is always present, while each other key is added only when its advice slot is
    // truthy.
    object result = RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, CardAutoSelectorKey });
    if (IsTruthy(select))
      result = ((IFn)AssocVar.getRawRoot()).invoke(result, SelectKey, select);
    if (IsTruthy(unselect))
      result = ((IFn)AssocVar.getRawRoot()).invoke(result, UnselectKey, unselect);
    if (IsTruthy(newSelection))
      result = ((IFn)AssocVar.getRawRoot()).invoke(result, NewSelectionKey, newSelection);
    return result;
  }

  public override bool HasArity(int v)
  {
    // Only the six-argument invoke is overridden, so no other arity is reported.
    if (v != 6) 
      return false;
    return true;
  }
  #endregion
  
}
