/// <summary>
/// Reduces a round record to only its :win-order and :round-role entries through select-keys. Keys
/// absent from the record are left out rather than set to nil, so {:win-order 1} stays {:win-order
/// 1}.
/// </summary>
public class SelectRoundKeys : clojure.lang.AFunction
{
internal static clojure.lang.Keyword winOrderKey;
internal static clojure.lang.Keyword roundRoleKey;
internal static clojure.lang.Var selectKeysVar;
static SelectRoundKeys()
{
winOrderKey = clojure.lang.Keyword.intern(null, "win-order");
roundRoleKey = clojure.lang.Keyword.intern(null, "round-role");
selectKeysVar = clojure.lang.RT.var("clojure.core", "select-keys");
    }

public override object invoke(object record)
        {
            return ((clojure.lang.IFn)(selectKeysVar.getRawRoot())).invoke(record, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object [] {winOrderKey, roundRoleKey}));
        }

public override bool
HasArity(int arity)
{
if(arity != 1)
return false;
return true;
}
    }
