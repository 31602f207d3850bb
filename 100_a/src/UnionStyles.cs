/// <summary>
/// Reducing step for merging styles. mapv applies clojure.set/union pairwise to the accumulated
/// sets and the record's :styles, so the result is as long as the shorter of the two. For example,
/// [#{:a}] and [#{:b}] give [#{:a :b}].
/// </summary>
public class UnionStyles : clojure.lang.AFunction
{
internal static clojure.lang.Keyword stylesKey;
internal static clojure.lang.Var mapvVar;
internal static clojure.lang.Var unionVar;
static UnionStyles()
{
stylesKey = clojure.lang.Keyword.intern(null, "styles");
mapvVar = clojure.lang.RT.var("clojure.core", "mapv");
unionVar = clojure.lang.RT.var("clojure.set", "union");
    }

public override object invoke(object styles, object record)
        {
            return ((clojure.lang.IFn)(mapvVar.getRawRoot())).invoke(unionVar.getRawRoot(), styles, (((clojure.lang.IFn)(stylesKey))).invoke(record));
        }

public override bool
HasArity(int arity)
{
if(arity != 2)
return false;
return true;
}
    }
