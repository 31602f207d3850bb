/// <summary>
/// Builds and walks prop maps on the Clojure runtime. Initialize runs a fixed list of expression
/// classes in order, and several of those attach handlers, keyed by attribute keyword, to the
/// seed-attr-&gt;prop multimethod. SeedPropBuilder reduces over a seed's keys and routes each key
/// through that multimethod by way of SeedAttrAccumulator. It collects the returned [key value]
/// pairs into a map and then stamps id, owner and seed reference on it. PropStatusResolver picks a
/// status keyword from a prop's dates and flags. PropStatusTransformer and OwnerPropagator rewrite
/// a prop and, recursively, its :prop/children through small closure objects whose fields must be
/// set before they are invoked.
/// </summary>
public static class ExpressionLoader {
  /// <summary>
  /// Each eval runs once per call, in the listed order; calling Initialize again re-runs all of
  /// them, which for the registering classes here re-adds the same dispatch values to the
  /// multimethod.
  /// </summary>
  public static void Initialize() {
    nornerio.prop.operations_expr_0.eval();
    nornerio.prop.core_expr_0.eval();
    nornerio.prop.core_expr_1.eval();
    nornerio.prop.core_expr_2.eval();
    nornerio.prop.core_expr_3.eval();
    // core_expr_4 casts the seed-attr->prop root to MultiFn, so the cast throws unless the var
    // already holds a multimethod when this line runs; keep the registering evals after whatever
    // defines it.
    nornerio.prop.core_expr_4.eval();
    nornerio.prop.core_expr_5.eval();
    nornerio.prop.core_expr_6.eval();
    nornerio.prop.core_expr_7.eval();
    nornerio.prop.core_expr_8.eval();
    nornerio.prop.core_expr_9.eval();
    nornerio.prop.core_expr_10.eval();
    }
  }
/// <summary>
/// Zero-argument function that refers clojure.core and then requires nornerio.prop.utils under the
/// alias utils, returning whatever require returns.
/// </summary>
public class UtilsNamespaceLoader : clojure.lang.AFunction {
  internal static clojure.lang.Var RefVar;
  internal static clojure.lang.Var RequireVar;

  /// <summary>
  /// Vars are looked up once per process here, but their roots are read at every invoke, so a later
  /// redefinition of refer or require is still picked up.
  /// </summary>
  static UtilsNamespaceLoader() {
    RefVar = clojure.lang.RT.@var("clojure.core", "refer");
    RequireVar = clojure.lang.RT.@var("clojure.core", "require");
    }
  public UtilsNamespaceLoader()
    : base()
    {
    }
  public override object invoke() {
    // Pushing a frame, even an empty one, is paired with the pop in finally so the thread's
    // binding stack stays balanced when refer or require throws.
    clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
    try {
      ((clojure.lang.IFn)RefVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
      // Symbols interned with a null namespace are unqualified; the vector is the require spec
      // [nornerio.prop.utils :as utils].
      object requireSpec = clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "nornerio.prop.utils"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "utils"));
      return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(requireSpec);
      }
    finally {
      clojure.lang.Var.popThreadBindings();
      }
    }
  /// <summary>
  /// Only the zero-argument call is supported; every other count reports false.
  /// </summary>
  public override bool HasArity(int k) {
    if (k != 0) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Zero-argument function that records nornerio.prop.core as loaded by conj-ing its symbol into the
/// value behind *loaded-libs*.
/// </summary>
public class RefFunctions : clojure.lang.AFunction {
  internal static clojure.lang.Var CommuteVar;
  internal static clojure.lang.Var ConjVar;
  internal static clojure.lang.Var DerefVar;

  static RefFunctions() {
    CommuteVar = clojure.lang.RT.@var("clojure.core", "commute");
    ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    DerefVar = clojure.lang.RT.@var("clojure.core", "deref");
    }
  public RefFunctions()
    : base()
    {
    }
  public override object invoke() {
    // Adds nornerio.prop.core to *loaded-libs*; commute needs the transaction the caller runs it in.
    return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.@var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.prop.core"));
    }
  public override bool HasArity(int k) {
    if (k != 0) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Maps a prop to one of five status keywords. The checks run in a fixed precedence of used,
/// expired, transferring, waiting and then ok. For example, a prop with both :prop/used-at set and
/// a past :prop/valid-to reports used.
/// </summary>
public class PropStatusResolver : clojure.lang.AFunction {
  internal static clojure.lang.Keyword TransferringStatus;
  internal static clojure.lang.Keyword UsedStatus;
  internal static clojure.lang.Keyword ExpiredStatus;
  internal static clojure.lang.Keyword ElseKey;
  internal static clojure.lang.Keyword UsedAtKey;
  internal static clojure.lang.Keyword OkStatus;
  internal static clojure.lang.Keyword ValidFromKey;
  internal static clojure.lang.Keyword WaitingStatus;
  internal static clojure.lang.Keyword ValidToKey;
  internal static clojure.lang.Keyword TransferringKey;
  internal static clojure.lang.Var LessThanVar;
  internal static clojure.lang.Var SeqPredicateVar;
  internal static clojure.lang.Var SeqVar;

  static PropStatusResolver() {
    TransferringStatus = clojure.lang.Keyword.intern("prop.status", "transferring");
    UsedStatus = clojure.lang.Keyword.intern("prop.status", "used");
    ExpiredStatus = clojure.lang.Keyword.intern("prop.status", "expired");
    ElseKey = clojure.lang.Keyword.intern((string)null, "else");
    UsedAtKey = clojure.lang.Keyword.intern("prop", "used-at");
    OkStatus = clojure.lang.Keyword.intern("prop.status", "ok");
    ValidFromKey = clojure.lang.Keyword.intern("prop", "valid-from");
    WaitingStatus = clojure.lang.Keyword.intern("prop.status", "waiting");
    ValidToKey = clojure.lang.Keyword.intern("prop", "valid-to");
    TransferringKey = clojure.lang.Keyword.intern("prop", "transferring");
    LessThanVar = clojure.lang.RT.@var("clojure.core", "<");
    SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
  public PropStatusResolver()
    : base()
    {
    }
  public clojure.lang.Keyword invokeTyped(object prop, object user, object now) {
    // A prop passed as a seq of alternating keys and values is turned into a hash map first; a map
    // or nil is used as is, and lookups on nil give nil, so a nil prop falls through to ok.
    object attrs = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(prop))
      ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(prop))
      : prop;
    object usedAt = clojure.lang.RT.get(attrs, UsedAtKey);
    object validTo = clojure.lang.RT.get(attrs, ValidToKey);
    object validFrom = clojure.lang.RT.get(attrs, ValidFromKey);
    object transferring = clojure.lang.RT.get(attrs, TransferringKey);

    // Any truthy used-at wins before dates are looked at; only nil or false count as unset.
    if (clojure.lang.RT.booleanCast(usedAt)) {
      return UsedStatus;
      }

    // Expiry needs a truthy valid-to that is strictly less than now under clojure.core/<, so both
    // must be numbers. With valid-to 100 and now 100, (< 100 100) is false and the prop is not
    // expired. A nil valid-to leaves expired nil, which is falsy.
    object expired = clojure.lang.RT.booleanCast(validTo)
      ? ((clojure.lang.IFn)LessThanVar.getRawRoot()).invoke(validTo, now)
      : validTo;
    if (clojure.lang.RT.booleanCast(expired)) {
      return ExpiredStatus;
      }

    // Checked after expiry, so a transferring prop whose valid-to has passed reports expired, not
    // transferring.
    if (clojure.lang.RT.booleanCast(transferring)) {
      return TransferringStatus;
      }

    // Waiting holds only while now is strictly before valid-from: now 50 with valid-from 60 gives
    // waiting, and now 60 gives ok. A missing valid-from leaves waiting nil and falls to ok.
    object waiting = clojure.lang.RT.booleanCast(validFrom)
      ? ((clojure.lang.IFn)LessThanVar.getRawRoot()).invoke(now, validFrom)
      : validFrom;
    return clojure.lang.RT.booleanCast(waiting) ? WaitingStatus : OkStatus;
    }
  /// <summary>
  /// Untyped entry point used by IFn callers; it forwards to invokeTyped, so the result is always
  /// one of the five keywords.
  /// </summary>
  public override object invoke(object prop, object user, object now) {
    return invokeTyped(prop, user, now);
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Per-child closure: calls StatusFunction with the child plus the captured user and now.
/// StatusMapper fills all three fields before handing the closure to map.
/// </summary>
public class StatusInvoker : clojure.lang.AFunction {
  internal object StatusFunction;
  internal object user;
  internal object now;

  public StatusInvoker()
    : base()
    {
    }
  public override object invoke(object child) {
    return ((clojure.lang.IFn)StatusFunction).invoke(child, user, now);
    }
  public override bool HasArity(int k) {
    if (k != 1) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Applies ChildMapper to every element of a children collection, carrying the user and now
/// captured when the parent was filled.
/// </summary>
public class StatusMapper : clojure.lang.AFunction {
  internal static clojure.lang.Var MapVar;
  internal object ChildMapper;
  internal object user;
  internal object now;

  static StatusMapper() {
    MapVar = clojure.lang.RT.@var("clojure.core", "map");
    }
  public StatusMapper()
    : base()
    {
    }
  public override object invoke(object children) {
    clojure.lang.IFn mapFn = (clojure.lang.IFn)MapVar.getRawRoot();
    StatusInvoker invoker = new StatusInvoker();
    invoker.StatusFunction = ChildMapper;
    invoker.user = user;
    invoker.now = now;
    // map is lazy, so children are only processed, and their errors only surface, when the result
    // is realized; the captured now keeps every level on the same instant even if realization
    // happens later.
    return mapFn.invoke(invoker, children);
    }
  public override bool HasArity(int k) {
    if (k != 1) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Fills a prop and its descendants with :prop/status and :prop/created-at, reusing this same
/// instance as the mapper for every level of children.
/// </summary>
public class PropStatusTransformer : clojure.lang.AFunction {
  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword StatusKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword CreatedAtKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword ChildrenKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EntityCreatedAtKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Var NotVar;
  internal static clojure.lang.Var PropStatusVar;
  internal static clojure.lang.Var UpdateVar;
  internal static clojure.lang.Var MapVar;
  internal static clojure.lang.Var AssocVar;
  internal static clojure.lang.Var EmptyVar;
  internal static clojure.lang.Var MergeVar;

  static PropStatusTransformer() {
    StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
    StatusKey = clojure.lang.Keyword.intern("prop", "status");
    EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
    CreatedAtKey = clojure.lang.Keyword.intern("prop", "created-at");
    ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
    ChildrenKey = clojure.lang.Keyword.intern("prop", "children");
    LineKey = clojure.lang.Keyword.intern((string)null, "line");
    EntityCreatedAtKey = clojure.lang.Keyword.intern("entity", "created-at");
    EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
    StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
    NotVar = clojure.lang.RT.@var("clojure.core", "not");
    PropStatusVar = clojure.lang.RT.@var("nornerio.prop.core", "prop-status");
    UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
    MapVar = clojure.lang.RT.@var("clojure.core", "map");
    AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
    EmptyVar = clojure.lang.RT.@var("clojure.core", "empty?");
    MergeVar = clojure.lang.RT.@var("clojure.core", "merge");
    }
  public PropStatusTransformer()
    : base()
    {
    }
  /// <summary>
  /// fill-prop: sets the item's status at now and its created-at (the entity's, unless the item
  /// has its own), then fills its children the same way.
  /// </summary>
  public override object invoke(object prop, object user, object now) {
    // The status is computed from the prop as given, before created-at is merged in.
    object status = ((clojure.lang.IFn)PropStatusVar.getRawRoot()).invoke(prop, user, now);
    // merge lets the right-hand map win, so the prop's own keys override the seeded created-at.
    // With {:entity/created-at 5} the result gets :prop/created-at 5; with {:entity/created-at 5
    // :prop/created-at 7} it keeps 7. When neither is present, the key is added with a nil value.
    object withCreatedAt = ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(CreatedAtKey, EntityCreatedAtKey.invoke(prop)), prop);
    // assoc runs last, so any :prop/status already in the input is overwritten.
    object filled = ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(withCreatedAt, StatusKey, status);
    // Returns early when :prop/children is empty or absent, since empty? is true for nil; a leaf
    // therefore gains no :prop/children key.
    if (!clojure.lang.RT.booleanCast(((clojure.lang.IFn)NotVar.getRawRoot()).invoke(((clojure.lang.IFn)EmptyVar.getRawRoot()).invoke(ChildrenKey.invoke(prop))))) {
      return filled;
      }

    // Recursion goes through this same instance, so nesting depth equals the depth of the children
    // tree once the lazy result is fully realized.
    StatusMapper childMapper = new StatusMapper();
    childMapper.ChildMapper = this;
    childMapper.user = user;
    childMapper.now = now;
    // update replaces the children collection with the lazy seq returned by map, so a vector of
    // children comes back as a seq.
    return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(filled, ChildrenKey, childMapper);
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Two-argument adapter: called by map with a single child, it invokes Mapper on that child and the
/// stored Scope.
/// </summary>
public class ChildrenBinder : clojure.lang.AFunction {
  internal object Mapper;
  internal object Scope;

  public ChildrenBinder()
    : base()
    {
    }
  public override object invoke(object children) {
    return ((clojure.lang.IFn)Mapper).invoke(children, Scope);
    }
  public override bool HasArity(int k) {
    if (k != 1) {
      return false;
      }

    return true;
    }
  }
public class PositionKeyStripper : clojure.lang.AFunction {
  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Var MapVar;
  /// <summary>
  /// Parent must accept a prop and a transform, as OwnerPropagator does; Transform is handed down
  /// unchanged to every level.
  /// </summary>
  internal object Parent;
  internal object Transform;

  static PositionKeyStripper() {
    StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
    EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
    ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
    LineKey = clojure.lang.Keyword.intern((string)null, "line");
    EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
    StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
    MapVar = clojure.lang.RT.@var("clojure.core", "map");
    }
  public PositionKeyStripper()
    : base()
    {
    }
  /// <summary>
  /// Runs the parent's owner rule over each child, with the same transform.
  /// </summary>
  public override object invoke(object children) {
    ChildrenBinder binder = new ChildrenBinder();
    binder.Mapper = Parent;
    binder.Scope = Transform;
    // A fresh binder is built for each children collection, and map returns a lazy seq, so child
    // owners are rewritten only when the seq is realized.
    return ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(binder, children);
    }
  public override bool HasArity(int k) {
    if (k != 1) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Rewrites :prop/owner through a caller-supplied transform at every level of a prop tree,
/// following :prop/children recursively.
/// </summary>
public class OwnerPropagator : clojure.lang.AFunction {
  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword OwnerKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword ChildrenKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Var NotVar;
  internal static clojure.lang.Var SeqPredicateVar;
  internal static clojure.lang.Var UpdateVar;
  internal static clojure.lang.Var MapVar;
  internal static clojure.lang.Var SomeVar;
  internal static clojure.lang.Var AssocVar;
  internal static clojure.lang.Var SeqVar;
  internal static clojure.lang.Var EmptyVar;

  static OwnerPropagator() {
    StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
    EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
    OwnerKey = clojure.lang.Keyword.intern("prop", "owner");
    ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
    ChildrenKey = clojure.lang.Keyword.intern("prop", "children");
    LineKey = clojure.lang.Keyword.intern((string)null, "line");
    EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
    StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
    NotVar = clojure.lang.RT.@var("clojure.core", "not");
    SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
    MapVar = clojure.lang.RT.@var("clojure.core", "map");
    SomeVar = clojure.lang.RT.@var("clojure.core", "some?");
    AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    EmptyVar = clojure.lang.RT.@var("clojure.core", "empty?");
    }
  public OwnerPropagator()
    : base()
    {
    }
  public override object invoke(object prop, object transform) {
    // Seq props are turned into a hash map, so a seq input always comes back as a map, even for a
    // leaf.
    object attrs = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(prop))
      ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(prop))
      : prop;
    object owner = clojure.lang.RT.get(attrs, OwnerKey);
    object children = clojure.lang.RT.get(attrs, ChildrenKey);

    // some? skips only nil: an owner of false is still passed to transform. With owner 3 and
    // transform inc, the result holds owner 4.
    object withOwner = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(owner))
      ? ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(attrs, OwnerKey, ((clojure.lang.IFn)transform).invoke(owner))
      : attrs;

    // empty? is true for nil, so a prop without :prop/children returns after the owner step.
    if (clojure.lang.RT.booleanCast(((clojure.lang.IFn)EmptyVar.getRawRoot()).invoke(children))) {
      return withOwner;
      }

    // The child transform maps this instance over each child with the same transform, so ownership
    // is rewritten the same way at any depth.
    PositionKeyStripper childTransform = new PositionKeyStripper();
    childTransform.Parent = this;
    childTransform.Transform = transform;
    return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(withOwner, ChildrenKey, childTransform);
    }
  public override bool HasArity(int k) {
    if (k != 2) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Three-argument function that returns its first argument and ignores the other two.
/// </summary>
public class FirstArgSelector : clojure.lang.AFunction {
  public FirstArgSelector()
    : base()
    {
    }
  public override object invoke(object first, object second, object third) {
    return first;
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Fallback handler: for an attribute keyword in the "prop" namespace it copies the seed's value as
/// [attr value]; for any other namespace it returns nil.
/// </summary>
public class PropAttrDefaultMethod : clojure.lang.AFunction {
  internal static clojure.lang.Var EqualsVar;
  internal static clojure.lang.Var NamespaceVar;

  static PropAttrDefaultMethod() {
    EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
    NamespaceVar = clojure.lang.RT.@var("clojure.core", "namespace");
    }
  public PropAttrDefaultMethod()
    : base()
    {
    }
  public override object invoke(object attr, object seed, object context) {
    object attrNamespace = ((clojure.lang.IFn)NamespaceVar.getRawRoot()).invoke(attr);
    // namespace yields a string, or nil for an unqualified keyword, and nil never equals "prop",
    // so unqualified attributes return nil.
    object isPropAttr = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(attrNamespace, "prop");
    return clojure.lang.RT.booleanCast(isPropAttr)
      ? (object)clojure.lang.RT.vector(attr, ((clojure.lang.IFn)attr).invoke(seed))
      : null;
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
namespace nornerio.prop {
  public static class core_expr_4 {
    public static void eval() {
      ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "default"), new PropAttrDefaultMethod());
      }
    }
  }
/// <summary>
/// Turns a time spec into an instant. An absolute spec passes its value through; a with-* spec adds
/// the value to the start of the current period from begin-of; any other type, nil included, adds
/// the value to now.
/// </summary>
public class TimeOffsetApplier : clojure.lang.AFunction {
  internal static clojure.lang.Keyword WithWeekKey;
  internal static clojure.lang.Keyword WithHourKey;
  internal static clojure.lang.Keyword WithYearKey;
  internal static clojure.lang.Keyword WithMinuteKey;
  internal static clojure.lang.Keyword WithDayKey;
  internal static clojure.lang.Keyword AbsoluteKey;
  internal static clojure.lang.Keyword WithSecondKey;
  internal static clojure.lang.Keyword WithMonthKey;
  internal static clojure.lang.Var PlusVar;
  internal static clojure.lang.Var BeginOfVar;

  static TimeOffsetApplier() {
    WithWeekKey = clojure.lang.Keyword.intern("time.type", "with-week");
    WithHourKey = clojure.lang.Keyword.intern("time.type", "with-hour");
    WithYearKey = clojure.lang.Keyword.intern("time.type", "with-year");
    WithMinuteKey = clojure.lang.Keyword.intern("time.type", "with-minute");
    WithDayKey = clojure.lang.Keyword.intern("time.type", "with-day");
    AbsoluteKey = clojure.lang.Keyword.intern("time.type", "absolute");
    WithSecondKey = clojure.lang.Keyword.intern("time.type", "with-second");
    WithMonthKey = clojure.lang.Keyword.intern("time.type", "with-month");
    PlusVar = clojure.lang.RT.@var("clojure.core", "+");
    BeginOfVar = clojure.lang.RT.@var("nornerio.prop.utils", "begin-of");
    }
  public TimeOffsetApplier()
    : base()
    {
    }
  public override object invoke(object timeType, object value, object now, object zoneId) {
    // ReferenceEquals is enough because keywords are interned: the same namespace and name always
    // give the same instance.
    if (ReferenceEquals(timeType, AbsoluteKey)) {
      return value;
      }

    bool isPeriodStart = ReferenceEquals(timeType, WithYearKey)
      || ReferenceEquals(timeType, WithMonthKey)
      || ReferenceEquals(timeType, WithWeekKey)
      || ReferenceEquals(timeType, WithDayKey)
      || ReferenceEquals(timeType, WithHourKey)
      || ReferenceEquals(timeType, WithMinuteKey)
      || ReferenceEquals(timeType, WithSecondKey);
    if (isPeriodStart) {
      // begin-of receives the type keyword itself, so it decides which unit the period start is
      // truncated to.
      object periodStart = ((clojure.lang.IFn)BeginOfVar.getRawRoot()).invoke(timeType, now, zoneId);
      return ((clojure.lang.IFn)PlusVar.getRawRoot()).invoke(periodStart, value);
      }

    // Fallthrough case: with now 1000 and value 60 the result is 1060. clojure.core/+ throws on
    // long overflow instead of wrapping.
    return ((clojure.lang.IFn)PlusVar.getRawRoot()).invoke(now, value);
    }
  public override bool HasArity(int k) {
    if (k != 4) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Handler for :seed/valid-start that builds the prop's :prop/valid-from by passing the seed's
/// start type and value, with the context's now and zone-id, to make-time.
/// </summary>
public class ValidFromAttrBuilder : clojure.lang.AFunction {
  internal static clojure.lang.Keyword NowKey;
  internal static clojure.lang.Keyword StartTypeKey;
  internal static clojure.lang.Keyword ZoneIdKey;
  internal static clojure.lang.Keyword ValidStartKey;
  internal static clojure.lang.Keyword ValidFromKey;
  internal static clojure.lang.Var SeqPredicateVar;
  internal static clojure.lang.Var MakeTimeVar;
  internal static clojure.lang.Var SeqVar;

  static ValidFromAttrBuilder() {
    NowKey = clojure.lang.Keyword.intern((string)null, "now");
    StartTypeKey = clojure.lang.Keyword.intern("seed", "start-type");
    ZoneIdKey = clojure.lang.Keyword.intern((string)null, "zone-id");
    ValidStartKey = clojure.lang.Keyword.intern("seed", "valid-start");
    ValidFromKey = clojure.lang.Keyword.intern("prop", "valid-from");
    SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    MakeTimeVar = clojure.lang.RT.@var("nornerio.prop.core", "make-time");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
  public ValidFromAttrBuilder()
    : base()
    {
    }
  public clojure.lang.APersistentVector invokeTyped(object attr, object seed, object context) {
    // Seed and context may each be a map or a seq of alternating keys and values; seqs are turned
    // into hash maps before the lookups.
    object seedMap = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(seed))
      ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(seed))
      : seed;
    object startType = clojure.lang.RT.get(seedMap, StartTypeKey);
    object validStart = clojure.lang.RT.get(seedMap, ValidStartKey);
    object contextMap = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(context))
      ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(context))
      : context;
    object now = clojure.lang.RT.get(contextMap, NowKey);
    object zoneId = clojure.lang.RT.get(contextMap, ZoneIdKey);
    // Missing keys reach make-time as nil; no defaults are applied here.
    object validFrom = ((clojure.lang.IFn)MakeTimeVar.getRawRoot()).invoke(startType, validStart, now, zoneId);
    // The output key differs from the dispatch key: a seed's :seed/valid-start becomes a
    // :prop/valid-from entry when the accumulator conj-es this pair.
    return (clojure.lang.APersistentVector)clojure.lang.RT.vector(ValidFromKey, validFrom);
    }
  public override object invoke(object attr, object seed, object context) {
    return invokeTyped(attr, seed, context);
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
namespace nornerio.prop {
  public static class core_expr_6 {
    public static void eval() {
      ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop").getRawRoot()).addMethod(clojure.lang.Keyword.intern("seed", "valid-start"), new ValidFromAttrBuilder());
      }
    }
  }
/// <summary>
/// Mirror of the valid-from handler for :seed/valid-stop: stop type and stop value, with now and
/// zone-id, go through make-time into :prop/valid-to.
/// </summary>
public class ValidToAttrBuilder : clojure.lang.AFunction {
  internal static clojure.lang.Keyword NowKey;
  internal static clojure.lang.Keyword StopTypeKey;
  internal static clojure.lang.Keyword ZoneIdKey;
  internal static clojure.lang.Keyword ValidStopKey;
  internal static clojure.lang.Keyword ValidToKey;
  internal static clojure.lang.Var SeqPredicateVar;
  internal static clojure.lang.Var MakeTimeVar;
  internal static clojure.lang.Var SeqVar;

  static ValidToAttrBuilder() {
    NowKey = clojure.lang.Keyword.intern((string)null, "now");
    StopTypeKey = clojure.lang.Keyword.intern("seed", "stop-type");
    ZoneIdKey = clojure.lang.Keyword.intern((string)null, "zone-id");
    ValidStopKey = clojure.lang.Keyword.intern("seed", "valid-stop");
    ValidToKey = clojure.lang.Keyword.intern("prop", "valid-to");
    SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    MakeTimeVar = clojure.lang.RT.@var("nornerio.prop.core", "make-time");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
  public ValidToAttrBuilder()
    : base()
    {
    }
  public clojure.lang.APersistentVector invokeTyped(object attr, object seed, object context) {
    // Seq inputs are turned into hash maps, as for valid-from.
    object seedMap = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(seed))
      ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(seed))
      : seed;
    object stopType = clojure.lang.RT.get(seedMap, StopTypeKey);
    object validStop = clojure.lang.RT.get(seedMap, ValidStopKey);
    object contextMap = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(context))
      ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(context))
      : context;
    object now = clojure.lang.RT.get(contextMap, NowKey);
    object zoneId = clojure.lang.RT.get(contextMap, ZoneIdKey);
    // nil stop fields go to make-time unchanged; a resulting nil valid-to makes PropStatusResolver
    // skip the expiry check.
    object validTo = ((clojure.lang.IFn)MakeTimeVar.getRawRoot()).invoke(stopType, validStop, now, zoneId);
    return (clojure.lang.APersistentVector)clojure.lang.RT.vector(ValidToKey, validTo);
    }
  public override object invoke(object attr, object seed, object context) {
    return invokeTyped(attr, seed, context);
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
namespace nornerio.prop {
  public static class core_expr_7 {
    public static void eval() {
      ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop").getRawRoot()).addMethod(clojure.lang.Keyword.intern("seed", "valid-stop"), new ValidToAttrBuilder());
      }
    }
  }
/// <summary>
/// Copies :prop/rewards from the seed as is. Unlike the fallback handler, a missing value still
/// yields [:prop/rewards nil], so the key is added with nil.
/// </summary>
public class RewardsAttrBuilder : clojure.lang.AFunction {
  internal static clojure.lang.Keyword RewardsKey;

  static RewardsAttrBuilder() {
    RewardsKey = clojure.lang.Keyword.intern("prop", "rewards");
    }
  public RewardsAttrBuilder()
    : base()
    {
    }
  public clojure.lang.APersistentVector invokeTyped(object attr, object seed, object context) {
    return (clojure.lang.APersistentVector)clojure.lang.RT.vector(RewardsKey, RewardsKey.invoke(seed));
    }
  public override object invoke(object attr, object seed, object context) {
    return invokeTyped(attr, seed, context);
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
namespace nornerio.prop {
  public static class core_expr_8 {
    public static void eval() {
      ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop").getRawRoot()).addMethod(clojure.lang.Keyword.intern("prop", "rewards"), new RewardsAttrBuilder());
      }
    }
  }
/// <summary>
/// Copies :prop/category from the seed as is; a missing category still adds the key with a nil
/// value.
/// </summary>
public class CategoryAttrBuilder : clojure.lang.AFunction {
  internal static clojure.lang.Keyword CategoryKey;

  static CategoryAttrBuilder() {
    CategoryKey = clojure.lang.Keyword.intern("prop", "category");
    }
  public CategoryAttrBuilder()
    : base()
    {
    }
  public clojure.lang.APersistentVector invokeTyped(object attr, object seed, object context) {
    return (clojure.lang.APersistentVector)clojure.lang.RT.vector(CategoryKey, CategoryKey.invoke(seed));
    }
  public override object invoke(object attr, object seed, object context) {
    return invokeTyped(attr, seed, context);
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
namespace nornerio.prop {
  public static class core_expr_9 {
    public static void eval() {
      ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop").getRawRoot()).addMethod(clojure.lang.Keyword.intern("prop", "category"), new CategoryAttrBuilder());
      }
    }
  }
/// <summary>
/// Reducing step for SeedPropBuilder: seed and context must be set before reduce starts, and each
/// step dispatches one seed key.
/// </summary>
public class SeedAttrAccumulator : clojure.lang.AFunction {
  internal static clojure.lang.Var SeedAttrToPropVar;
  internal static clojure.lang.Var ConjVar;
  internal object seed;
  internal object context;

  static SeedAttrAccumulator() {
    SeedAttrToPropVar = clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop");
    ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    }
  public SeedAttrAccumulator()
    : base()
    {
    }
  public override object invoke(object props, object attr) {
    object entry = ((clojure.lang.IFn)SeedAttrToPropVar.getRawRoot()).invoke(attr, seed, context);
    // conj of a [k v] pair onto a map assocs k, so {} with [:prop/category :food] gives
    // {:prop/category :food}. A later pair for the same key overwrites the earlier one, and a nil
    // entry leaves the map as it was.
    return ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(props, entry);
    }
  public override bool HasArity(int k) {
    if (k != 2) {
      return false;
      }

    return true;
    }
  }
/// <summary>
/// Builds a prop map from a seed: every seed key is dispatched through seed-attr-&gt;prop, and
/// identity fields are added after the reduce.
/// </summary>
public class SeedPropBuilder : clojure.lang.AFunction {
  internal static clojure.lang.Keyword IdKey;
  internal static clojure.lang.Keyword UuidKey;
  internal static clojure.lang.Keyword OwnerKey;
  internal static clojure.lang.Keyword SeedIdKey;
  internal static clojure.lang.Keyword SeedKey;
  internal static clojure.lang.Var SeqPredicateVar;
  internal static clojure.lang.Var KeysVar;
  internal static clojure.lang.Var ReduceVar;
  internal static clojure.lang.Var SeedAttrToPropVar;
  internal static clojure.lang.Var ConjVar;
  internal static clojure.lang.Var AssocVar;
  internal static clojure.lang.Var SeqVar;

  static SeedPropBuilder() {
    IdKey = clojure.lang.Keyword.intern("prop", "id");
    UuidKey = clojure.lang.Keyword.intern((string)null, "uuid-f");
    OwnerKey = clojure.lang.Keyword.intern("prop", "owner");
    SeedIdKey = clojure.lang.Keyword.intern("seed", "id");
    SeedKey = clojure.lang.Keyword.intern("prop", "seed");
    SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    KeysVar = clojure.lang.RT.@var("clojure.core", "keys");
    ReduceVar = clojure.lang.RT.@var("clojure.core", "reduce");
    SeedAttrToPropVar = clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop");
    ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
  public SeedPropBuilder()
    : base()
    {
    }
  public override object invoke(object owner, object seed, object options) {
    // The map form of the options is both read here and handed to every handler as its context.
    object optionsMap = clojure.lang.RT.booleanCast(((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(options))
      ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(options))
      : options;
    // :uuid-f must be present and callable with no arguments; there is no fallback id source.
    object uuidFn = clojure.lang.RT.get(optionsMap, UuidKey);

    SeedAttrAccumulator accumulator = new SeedAttrAccumulator();
    accumulator.seed = seed;
    accumulator.context = optionsMap;
    // An empty or nil seed gives nil keys, and reduce then returns the initial empty map
    // unchanged.
    object seedAttrs = ((clojure.lang.IFn)KeysVar.getRawRoot()).invoke(seed);
    object props = ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(accumulator, clojure.lang.PersistentArrayMap.EMPTY, seedAttrs);

    // The id is generated once per call, after every handler has run.
    object id = ((clojure.lang.IFn)uuidFn).invoke();
    // Pairs :seed/id with the seed's own id; a seed without one gives [:seed/id nil].
    object seedRef = clojure.lang.RT.vector(SeedIdKey, SeedIdKey.invoke(seed));
    // assoc comes after the reduce, so these three keys override any :prop/id, :prop/owner or
    // :prop/seed that a handler produced from the seed.
    return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(props, IdKey, id, OwnerKey, owner, SeedKey, seedRef);
    }
  public override bool HasArity(int k) {
    if (k != 3) {
      return false;
      }

    return true;
    }
  }
