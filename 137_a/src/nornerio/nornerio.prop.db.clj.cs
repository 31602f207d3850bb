/// <summary>
/// Runs every top-level form of the nornerio.prop.db namespace in order. prop_expr_0 must run
/// first, because it switches into the namespace and loads the edn, walk and utils aliases that the
/// later definitions are evaluated against.
/// </summary>
public static class Bootstrap {
    /// <summary>
    /// Each eval call runs one top-level form, so the order of the calls is the order in which vars
    /// are created and bound. Running the forms again rebinds each var's root to a fresh function
    /// object.
    /// </summary>
    public static void Initialize() {
        // Namespace setup and dependency loading come before any function var is bound, so the
        // vars created below land in nornerio.prop.db.
        nornerio.prop_expr_0.eval();
        // The first three forms bind seeds-for-sale, useable-props and in-effect-used-props in
        // that order. No later form here reads these vars while initializing, so their relative
        // order matters only for which root a var holds if a form is re-run.
        nornerio.prop.db_expr_1.eval();
        nornerio.prop.db_expr_2.eval();
        nornerio.prop.db_expr_3.eval();
        nornerio.prop.db_expr_4.eval();
        nornerio.prop.db_expr_5.eval();
        nornerio.prop.db_expr_6.eval();
        nornerio.prop.db_expr_7.eval();
        nornerio.prop.db_expr_8.eval();
        nornerio.prop.db_expr_9.eval();
        nornerio.prop.db_expr_10.eval();
        nornerio.prop.db_expr_11.eval();
        nornerio.prop.db_expr_12.eval();
        nornerio.prop.db_expr_13.eval();
        nornerio.prop.db_expr_14.eval();
        nornerio.prop.db_expr_15.eval();
        nornerio.prop.db_expr_16.eval();
        nornerio.prop.db_expr_17.eval();
        nornerio.prop.db_expr_18.eval();
        nornerio.prop.db_expr_19.eval();
        nornerio.prop.db_expr_20.eval();
        nornerio.prop.db_expr_21.eval();
        nornerio.prop.db_expr_22.eval();
        nornerio.prop.db_expr_23.eval();
        nornerio.prop.db_expr_24.eval();
        nornerio.prop.db_expr_25.eval();
        nornerio.prop.db_expr_26.eval();
        nornerio.prop.db_expr_27.eval();
    }
}
/// <summary>
/// Equivalent of the namespace's :require clause. It refers clojure.core and loads clojure.edn as
/// edn, prewalk from clojure.walk, and nornerio.prop.utils as utils.
/// </summary>
public class RequireDependencies : clojure.lang.AFunction {
    /// <summary>
    /// Both vars are resolved once, when the class is first used. Their root values are read only
    /// inside invoke, so a rebinding of refer or require that happens before the call is still
    /// picked up.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static RequireDependencies() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public RequireDependencies() {
    }
    public override object invoke() {
        // Pushing an empty binding frame gives refer and require a frame to work in. The finally
        // block pops that frame, which keeps the thread's binding stack balanced even when a
        // required library fails to load and require throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // One require call loads all three libraries in order. The value that require returns
            // is passed back unchanged as the result of this function.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "clojure.edn"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "edn")}), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "clojure.walk"), clojure.lang.Keyword.intern((string)null, "refer"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "prewalk")})}), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "nornerio.prop.utils"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "utils")}));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Only the zero-argument call is supported. invoke() takes no parameters, and the namespace
    /// name and aliases are fixed inside it.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace symbol to *loaded-libs*, so a later require of nornerio.prop.db treats it as
/// already loaded and does not load it again.
/// </summary>
public class RegisterDbLibrary : clojure.lang.AFunction {
    /// <summary>
    /// deref turns the *loaded-libs* var into the ref it holds, and commute applies conj to that
    /// ref inside the running transaction.
    /// </summary>
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static RegisterDbLibrary() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public RegisterDbLibrary() {
    }
    public override object invoke() {
        // conj adds the namespace symbol to the set of loaded libraries. Symbol equality ignores
        // metadata, so registering a second time leaves the set as it was. commute must run inside
        // a transaction, which is why this function is only ever handed to runInTransaction.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.prop.db")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"道具 db 模块"})));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio {
    public static class prop_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.prop.db")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"道具 db 模块"})));
            ((clojure.lang.AReference)clojure.lang.Namespace.find((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.prop.db")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"道具 db 模块"})))).resetMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"道具 db 模块"}));
            ((clojure.lang.IFn)(object)new RequireDependencies()).invoke();
            // The namespace is registered as a loaded library only when it is not clojure.core.
            // Here the symbol is nornerio.prop.db, so the test passes and the registration always
            // runs.
            if (!((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.prop.db")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"道具 db 模块"}))).Equals((object)clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                // runInTransaction starts the transaction that commute needs, calls
                // RegisterDbLibrary inside it, and commits the change to *loaded-libs*.
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterDbLibrary());
            }
        }
    }
}
/// <summary>
/// Bound as seeds-for-sale. It takes the db value and returns a lazy sequence of the seed maps
/// under :seed whose :seed/sale? value is truthy.
/// </summary>
public class SeedsForSale : clojure.lang.AFunction {
    /// <summary>
    /// The flag key is namespaced (seed/sale?), while the collection key is the plain :seed. A seed
    /// map that carries a plain :sale? key is therefore never selected.
    /// </summary>
    internal static clojure.lang.Keyword SeedSaleKeyword;
    internal static clojure.lang.Keyword SeedKeyword;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var SeqVar;
    static SeedsForSale() {
        SeedSaleKeyword = clojure.lang.Keyword.intern("seed", "sale?");
        SeedKeyword = clojure.lang.Keyword.intern((string)null, "seed");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        ValsVar = clojure.lang.RT.var("clojure.core", "vals");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public SeedsForSale() {
    }
    public override object invoke(object arg) {
        object db = arg;
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(db);
        // This mirrors map destructuring. If the argument is a seq, such as keyword arguments
        // passed as (:seed {...}), its alternating keys and values become a hash map; any other
        // value, including a map or nil, is used as it is.
        object dbMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)db)) : db;
        // RT.get returns nil when the db is nil or has no :seed entry. vals of nil is nil, and
        // filter then yields an empty sequence rather than throwing.
        object seeds = clojure.lang.RT.get(dbMap, (object)SeedKeyword);
        // The keyword is used as the predicate, so each seed map is looked up for :seed/sale?. For
        // example, given {:a {:seed/sale? true} :b {:seed/sale? false}}, only the map under :a is
        // kept. The order follows the map's vals, and the filtering runs lazily as the result is
        // consumed.
        return ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke((object)SeedSaleKeyword, (object)((clojure.lang.IFn)ValsVar.getRawRoot()).invoke(seeds));
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
namespace nornerio.prop {
    public static class db_expr_1 {
        public static void eval() {
            clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.prop.db", "seeds-for-sale");
            fnVar.bindRoot((object)new SeedsForSale());
            // The metadata only describes the function for documentation tooling: its argument
            // list, a doc string and where it is defined. Calls go through the root bound on the
            // line above and do not use this metadata.
            fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "seed")})})})}), clojure.lang.Keyword.intern((string)null, "doc"), (object)"查询在售种子列表，支持个性化道具店", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)7, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)10, clojure.lang.Keyword.intern((string)null, "end-column"), (object)36}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)7, clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// The predicate that the three-argument useable-props uses for each prop. A prop passes only when
/// it belongs to the captured username, has no :prop/used-at, and has a :prop/valid-to strictly
/// greater than the captured now.
/// </summary>
public class UsablePropFilter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword UsedAtKeyword;
    internal static clojure.lang.Keyword OwnerKeyword;
    internal static clojure.lang.Keyword ValidToKeyword;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var GreaterVar;
    internal static clojure.lang.Var SeqVar;
    /// <summary>
    /// username and now are set by UseablePropsFunction right after construction and before the
    /// predicate is given to filter. A new instance is created for each call, so two queries never
    /// share these values.
    /// </summary>
    internal object username;
    internal object now;
    static UsablePropFilter() {
        UsedAtKeyword = clojure.lang.Keyword.intern("prop", "used-at");
        OwnerKeyword = clojure.lang.Keyword.intern("prop", "owner");
        ValidToKeyword = clojure.lang.Keyword.intern("prop", "valid-to");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        GreaterVar = clojure.lang.RT.var("clojure.core", ">");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public UsablePropFilter() {
    }
    public override object invoke(object arg) {
        object prop = arg;
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(prop);
        // The prop is destructured the same way as the db. A seq of alternating keys and values
        // becomes a map, and any other value is read directly.
        object propMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)prop)) : prop;
        object owner = clojure.lang.RT.get(propMap, (object)OwnerKeyword);
        object usedAt = clojure.lang.RT.get(propMap, (object)UsedAtKeyword);
        object validTo = clojure.lang.RT.get(propMap, (object)ValidToKeyword);
        // Owner equality is checked first. When it fails, the false result of = is returned
        // unchanged and the other fields are never examined.
        object ownerMatches = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(owner, username);
        object ownerTest = ownerMatches;
        object result;
        if (!(ownerMatches is bool ? (bool)ownerTest : ownerTest != null)) {
            result = ownerMatches;
        } else {
            // Only an absent or nil :prop/used-at counts as unused. Any other value, even false,
            // marks the prop as used.
            bool unused = clojure.lang.Util.identical(usedAt, (object)null);
            if (!unused) {
                // This branch runs only when the prop is used, so unused is false here and the
                // prop is rejected with False.
                result = unused ? (object)Magic.Constants.True : (object)Magic.Constants.False;
            } else {
                object validToValue = validTo;
                object validToTest = validToValue;
                // A nil or false :prop/valid-to is returned as is and rejects the prop, so a prop
                // with no expiry never passes. Otherwise the comparison is strict: with valid-to
                // 200, now 100 passes, while now 200 fails.
                result = (validToValue is bool ? (bool)validToTest : validToTest != null) ? (object)((clojure.lang.IFn)GreaterVar.getRawRoot()).invoke(validTo, now) : validToValue;
            }
        }
        return result;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Keeps a prop whose nested :prop/category map has a :category/id equal to the captured
/// CategoryId. A prop with no category reads nil for the id, so it matches only when CategoryId is
/// itself nil.
/// </summary>
public class CategoryMatcher : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CategoryKeyword;
    internal static clojure.lang.Keyword CategoryIdKeyword;
    internal static clojure.lang.Var EqualsVar;
    internal object CategoryId;
    static CategoryMatcher() {
        CategoryKeyword = clojure.lang.Keyword.intern("prop", "category");
        CategoryIdKeyword = clojure.lang.Keyword.intern("category", "id");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    public CategoryMatcher() {
    }
    public override object invoke(object prop) {
        // Keywords are invoked as lookup functions, so a missing :prop/category gives nil and
        // looking up :category/id on nil also gives nil. Neither lookup throws.
        return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(CategoryId, (object)((clojure.lang.IFn)(object)CategoryIdKeyword).invoke((object)((clojure.lang.IFn)(object)CategoryKeyword).invoke(prop)));
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Bound as useable-props. The three-argument form returns the props owned by username that are
/// unused and still valid at now. The four-argument form narrows that result further to a single
/// category.
/// </summary>
public class UseablePropsFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword UsedAtKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword OwnerKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword CategoryKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword PropKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword CategoryIdKeyword;
    internal static clojure.lang.Keyword ValidToKeyword;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var GreaterVar;
    internal static clojure.lang.Var SeqVar;
    static UseablePropsFunction() {
        StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
        UsedAtKeyword = clojure.lang.Keyword.intern("prop", "used-at");
        EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
        OwnerKeyword = clojure.lang.Keyword.intern("prop", "owner");
        ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
        CategoryKeyword = clojure.lang.Keyword.intern("prop", "category");
        LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
        PropKeyword = clojure.lang.Keyword.intern((string)null, "prop");
        EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
        CategoryIdKeyword = clojure.lang.Keyword.intern("category", "id");
        ValidToKeyword = clojure.lang.Keyword.intern("prop", "valid-to");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        ValsVar = clojure.lang.RT.var("clojure.core", "vals");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        GreaterVar = clojure.lang.RT.var("clojure.core", ">");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public UseablePropsFunction() {
    }
    /// <summary>
    /// The db parameter is named arg here. now must be comparable with each prop's :prop/valid-to
    /// by &gt;, because the predicate hands both values to clojure.core's &gt; unchanged.
    /// </summary>
    public override object invoke(object arg, object now, object username) {
        object db = arg;
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(db);
        // This is the same seq-to-map destructuring used elsewhere, so a db passed as keyword
        // arguments, or as a map, is read the same way.
        object dbMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)db)) : db;
        // Props are stored as a map under the plain :prop key, and only its values are filtered.
        // If the key is missing, vals gives nil and the result is an empty sequence.
        object props = clojure.lang.RT.get(dbMap, (object)PropKeyword);
        clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
        // A new predicate is built for each call, and the caller's username and now are stored in
        // it. Because filter is lazy, the predicate runs against these captured values only when
        // the result sequence is walked.
        UsablePropFilter predicate = new UsablePropFilter();
        predicate.username = username;
        predicate.now = now;
        // Attaching source-position metadata to the predicate before filter receives it does not
        // change how each prop is tested.
        return filter.invoke((object)((clojure.lang.IObj)(object)(clojure.lang.IObj)(object)predicate).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)16, ColumnKeyword, (object)18, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)16, StartColumnKeyword, (object)18, EndLineKeyword, (object)20, EndColumnKeyword, (object)42})})), (object)((clojure.lang.IFn)ValsVar.getRawRoot()).invoke(props));
    }
    /// <summary>
    /// This form does not destructure db itself. It passes db on to the three-argument form, which
    /// handles both the map and the seq shapes.
    /// </summary>
    public override object invoke(object db, object now, object username, object categoryId) {
        clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
        CategoryMatcher matcher = new CategoryMatcher();
        matcher.CategoryId = categoryId;
        // The owner and validity filter runs first, and the category filter runs over its lazy
        // output. For example, with categoryId 3, only unused, valid props owned by username whose
        // :prop/category has :category/id equal to 3 remain.
        return filter.invoke((object)matcher, (object)((clojure.lang.IFn)(object)this).invoke(db, now, username));
    }
    public override bool HasArity(int arity) {
        // Three arguments select the ownership and validity query, and four add the category
        // filter. Any other count is reported as unsupported.
        return arity == 3 || arity == 4;
    }
}
namespace nornerio.prop {
    public static class db_expr_2 {
        public static void eval() {
            clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.prop.db", "useable-props");
            fnVar.bindRoot((object)new UseablePropsFunction());
            // The arglists list both call shapes, the destructured three-argument form and the
            // four-argument form with category-id. They are descriptive only; dispatch between the
            // two is done by the invoke overloads.
            fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "prop")})}), clojure.lang.Symbol.intern((string)null, "now"), clojure.lang.Symbol.intern((string)null, "username")}), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "db"), clojure.lang.Symbol.intern((string)null, "now"), clojure.lang.Symbol.intern((string)null, "username"), clojure.lang.Symbol.intern((string)null, "category-id")})}), clojure.lang.Keyword.intern((string)null, "doc"), (object)"查询玩家的有效道具列表", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)12, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)23, clojure.lang.Keyword.intern((string)null, "end-column"), (object)72}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)12, clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// The outer predicate of in-effect-used-props. It keeps a prop while now is strictly less than its
/// :prop/used-at plus its category's :category/effective-period. For example, with used-at 1000 and
/// period 300, now 1200 passes and now 1300 fails.
/// </summary>
public class PeriodNotElapsed : clojure.lang.AFunction {
    internal static clojure.lang.Keyword UsedAtKeyword;
    internal static clojure.lang.Keyword CategoryKeyword;
    internal static clojure.lang.Keyword EffectivePeriodKeyword;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var SeqVar;
    internal object now;
    static PeriodNotElapsed() {
        UsedAtKeyword = clojure.lang.Keyword.intern("prop", "used-at");
        CategoryKeyword = clojure.lang.Keyword.intern("prop", "category");
        EffectivePeriodKeyword = clojure.lang.Keyword.intern("category", "effective-period");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public PeriodNotElapsed() {
    }
    public override object invoke(object arg) {
        object prop = arg;
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(prop);
        object propMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)prop)) : prop;
        object usedAt = clojure.lang.RT.get(propMap, (object)UsedAtKeyword);
        object category = clojure.lang.RT.get(propMap, (object)CategoryKeyword);
        // The sum uses clojure.core +, so used-at and effective-period must both be numbers. The
        // filter that runs before this one passes on only props with a truthy used-at and a truthy
        // effective-period.
        return ((clojure.lang.IFn)LessThanVar.getRawRoot()).invoke(now, (object)((clojure.lang.IFn)PlusVar.getRawRoot()).invoke(usedAt, (object)((clojure.lang.IFn)(object)EffectivePeriodKeyword).invoke(category)));
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// The inner predicate of in-effect-used-props. It keeps props that belong to the captured owner,
/// have been used (a truthy :prop/used-at), and whose category id equals the captured CategoryId.
/// The check proceeds in that order and stops at the first step that fails.
/// </summary>
public class OwnedCategoryFilter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword UsedAtKeyword;
    internal static clojure.lang.Keyword OwnerKeyword;
    internal static clojure.lang.Keyword CategoryKeyword;
    internal static clojure.lang.Keyword CategoryIdKeyword;
    internal static clojure.lang.Keyword EffectivePeriodKeyword;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var SeqVar;
    internal object owner;
    internal object CategoryId;
    static OwnedCategoryFilter() {
        UsedAtKeyword = clojure.lang.Keyword.intern("prop", "used-at");
        OwnerKeyword = clojure.lang.Keyword.intern("prop", "owner");
        CategoryKeyword = clojure.lang.Keyword.intern("prop", "category");
        CategoryIdKeyword = clojure.lang.Keyword.intern("category", "id");
        EffectivePeriodKeyword = clojure.lang.Keyword.intern("category", "effective-period");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public OwnedCategoryFilter() {
    }
    public override object invoke(object arg) {
        object prop = arg;
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(prop);
        object propMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)prop)) : prop;
        object whole = propMap;
        object category = clojure.lang.RT.get(propMap, (object)CategoryKeyword);
        object usedAt = clojure.lang.RT.get(propMap, (object)UsedAtKeyword);
        // The owner is read by invoking the keyword on the destructured map, not through RT.get as
        // the other fields are. For a map, both give the same value.
        object ownerMatches = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(owner, (object)((clojure.lang.IFn)(object)OwnerKeyword).invoke(whole));
        object ownerTest = ownerMatches;
        object result;
        if (!(ownerMatches is bool ? (bool)ownerTest : ownerTest != null)) {
            result = ownerMatches;
        } else {
            object usedAtValue = usedAt;
            object usedAtTest = usedAtValue;
            // An unused prop, meaning one with a nil or false :prop/used-at, is rejected here.
            // This is the opposite of the check in UsablePropFilter, which keeps only unused
            // props.
            if (!(usedAtValue is bool ? (bool)usedAtTest : usedAtTest != null)) {
                result = usedAtValue;
            } else {
                object categoryMatches = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(CategoryId, (object)((clojure.lang.IFn)(object)CategoryIdKeyword).invoke(category));
                object categoryTest = categoryMatches;
                // When the category matches, the effective period itself is returned as the truth
                // value. A category that has no :category/effective-period therefore rejects the
                // prop, so PeriodNotElapsed never sees a nil period.
                result = (categoryMatches is bool ? (bool)categoryTest : categoryTest != null) ? (object)((clojure.lang.IFn)(object)EffectivePeriodKeyword).invoke(category) : categoryMatches;
            }
        }
        return result;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Bound as in-effect-used-props. It returns the props owned by owner in category categoryId that
/// have been used and whose effective period has not yet run out at now.
/// </summary>
public class InEffectUsedProps : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword UsedAtKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword OwnerKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword CategoryKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword PropKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword CategoryIdKeyword;
    internal static clojure.lang.Keyword EffectivePeriodKeyword;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var SeqVar;
    static InEffectUsedProps() {
        StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
        UsedAtKeyword = clojure.lang.Keyword.intern("prop", "used-at");
        EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
        OwnerKeyword = clojure.lang.Keyword.intern("prop", "owner");
        ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
        CategoryKeyword = clojure.lang.Keyword.intern("prop", "category");
        LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
        PropKeyword = clojure.lang.Keyword.intern((string)null, "prop");
        EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
        CategoryIdKeyword = clojure.lang.Keyword.intern("category", "id");
        EffectivePeriodKeyword = clojure.lang.Keyword.intern("category", "effective-period");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
        ValsVar = clojure.lang.RT.var("clojure.core", "vals");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public InEffectUsedProps() {
    }
    /// <summary>
    /// All four arguments are required. now is compared by &lt; against used-at plus the period, so
    /// it must be on the same numeric scale as :prop/used-at.
    /// </summary>
    public override object invoke(object arg, object now, object owner, object categoryId) {
        object db = arg;
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(db);
        object dbMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)db)) : db;
        object props = clojure.lang.RT.get(dbMap, (object)PropKeyword);
        clojure.lang.IFn outerFilter = (clojure.lang.IFn)FilterVar.getRawRoot();
        PeriodNotElapsed periodFilter = new PeriodNotElapsed();
        periodFilter.now = now;
        // The period predicate is built first, but it is the outer filter. It is applied to the
        // output of the inner filter below and not to the raw props.
        clojure.lang.IObj periodPredicate = ((clojure.lang.IObj)(object)(clojure.lang.IObj)(object)periodFilter).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)37, ColumnKeyword, (object)17, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)37, StartColumnKeyword, (object)17, EndLineKeyword, (object)38, EndColumnKeyword, (object)76})}));
        clojure.lang.IFn innerFilter = (clojure.lang.IFn)FilterVar.getRawRoot();
        // The owner and category predicate gets both captured values before filter receives it.
        // Each call builds new predicate instances, so concurrent queries do not share owner,
        // categoryId or now.
        OwnedCategoryFilter ownedFilter = new OwnedCategoryFilter();
        ownedFilter.owner = owner;
        ownedFilter.CategoryId = categoryId;
        // The two filters are nested and lazy. Each prop is first tested by OwnedCategoryFilter,
        // and only survivors reach PeriodNotElapsed. This order keeps the + in the period test
        // away from props that lack used-at or effective-period.
        return outerFilter.invoke((object)periodPredicate, (object)innerFilter.invoke((object)((clojure.lang.IObj)(object)(clojure.lang.IObj)(object)ownedFilter).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)31, ColumnKeyword, (object)17, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)31, StartColumnKeyword, (object)17, EndLineKeyword, (object)36, EndColumnKeyword, (object)59})})), (object)((clojure.lang.IFn)ValsVar.getRawRoot()).invoke(props)));
    }
    public override bool HasArity(int arity) {
        return arity == 4;
    }
}
namespace nornerio.prop {
    public static class db_expr_3 {
        public static void eval() {
            clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.prop.db", "in-effect-used-props");
            fnVar.bindRoot((object)new InEffectUsedProps());
            // The doc string describes the owner and category parameters, and arglists records the
            // single four-argument shape. This metadata does not affect how the function is
            // called.
            fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "prop")})}), clojure.lang.Symbol.intern((string)null, "now"), clojure.lang.Symbol.intern((string)null, "owner"), clojure.lang.Symbol.intern((string)null, "category-id")})}), clojure.lang.Keyword.intern((string)null, "doc"), (object)"查询已使用的且仍然在影响期间（如：任务期间，作为道具数量限制的判断）的道具列表\n  owner 道具拥有者\n  category 为道具类型", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)25, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)38, clojure.lang.Keyword.intern((string)null, "end-column"), (object)79}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)25, clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// A single-argument predicate for item maps. It is true when :item/owner equals the captured
/// username and :item/expired-at is at or after the captured now, and the owner test decides first.
/// </summary>
public class OwnedUnexpiredItem : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ItemOwnerKeyword;
    internal static clojure.lang.Keyword ItemExpiredAtKeyword;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var SeqVar;
    /// <summary>
    /// username and now are plain fields, read each time the predicate runs, so they must be set
    /// before the predicate is used on any item.
    /// </summary>
    internal object username;
    internal object now;
    static OwnedUnexpiredItem() {
        ItemOwnerKeyword = clojure.lang.Keyword.intern("item", "owner");
        ItemExpiredAtKeyword = clojure.lang.Keyword.intern("item", "expired-at");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public OwnedUnexpiredItem() {
    }
    public override object invoke(object arg) {
        object item = arg;
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(item);
        object itemMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)item)) : item;
        object owner = clojure.lang.RT.get(itemMap, (object)ItemOwnerKeyword);
        object expiredAt = clojure.lang.RT.get(itemMap, (object)ItemExpiredAtKeyword);
        object ownerMatches = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(owner, username);
        object ownerTest = ownerMatches;
        // If the owner does not match, the false result of = is returned. Otherwise the expiry
        // test is inclusive: with expired-at 500, now 500 passes and now 501 fails. This differs
        // from the strict > that UsablePropFilter applies to :prop/valid-to.
        return (ownerMatches is bool ? (bool)ownerTest : ownerTest != null) ? clojure.lang.Numbers.gte(expiredAt, now) ? (object)Magic.Constants.True : (object)Magic.Constants.False : ownerMatches;
    }
    public override bool HasArity(int arity) {
        // Only single-argument calls are supported, one item map at a time, as filter supplies.
        return arity == 1;
    }
}
