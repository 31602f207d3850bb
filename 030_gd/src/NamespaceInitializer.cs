/*
 * Works on whichever namespace is current: it refers all clojure.core public Vars into it, then
 * loads clojure.spec.alpha under the alias s and returns the result of require.
 */
using clojure.lang;
using Symbol = clojure.lang.Symbol;
using RT = clojure.lang.RT;


	public class NamespaceInitializer : AFunction {
	static	internal	Var	ReferVar;
	static	internal	Var	RequireVar;
	
	static NamespaceInitializer(){
	ReferVar = RT.var("clojure.core", "refer");
	RequireVar = RT.var("clojure.core", "require");
	}
	
	public	NamespaceInitializer(){
	}
	
	public	override	object	invoke(){
	((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
	return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(new object[] { Symbol.intern(null, "clojure.spec.alpha"), Keyword.intern(null, "as"), Symbol.intern(null, "s") }));
	}
	
	public	override	bool	HasArity(int n){
	if((n != 0))	return	false;
	
	return	true;
	}
	}
