/*
 * Returns the value the Source map stores under the record's :field/id, or nil when the id is
 * missing. Source must be assigned before the getter is invoked.
 */
using Clojure = clojure.lang;

public class RecordFieldGetter : Clojure.AFunction {
    internal static Clojure.Keyword IdKey;
    internal object Source;
    
    static RecordFieldGetter() {
        
        IdKey = ((Clojure.Keyword)(Clojure.Keyword.intern("field", "id")));
    }
    
    public RecordFieldGetter() {
    }
    
    public override object invoke(object record) {
        
        return Clojure.RT.get(((this).Source), ((Clojure.IFn)(IdKey)).invoke(record));
    }
    
    public override bool HasArity(int arity) {
        if (arity != 1) return false;
        return true;
    }
}
