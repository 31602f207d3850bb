/*
 * Sorts one move's :cards into display order by calling sort-cards with the game state held in the
 * state field, which must be assigned before the object is invoked. Moves whose :cards is nil or
 * false pass through untouched.
 */
using System;
using clojure.lang;
public class SortCardsUpdater : clojure.lang.AFunction{
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var SortCardsVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var PartialVar;
    internal object state;
    static SortCardsUpdater(){CardsKeyword = clojure.lang.Keyword.intern(null, "cards");
SortCardsVar = clojure.lang.RT.var("nornerio.eqw", "sort-cards");
UpdateVar = clojure.lang.RT.var("clojure.core", "update");
PartialVar = clojure.lang.RT.var("clojure.core", "partial");}
public SortCardsUpdater(){}
public override object invoke(object move){Object current = move;
Object cards;
      cards = ((clojure.lang.IFn)(CardsKeyword)).invoke(move);
if(((cards is bool)?((bool)cards) : cards!=null))
            {return ((clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(current,CardsKeyword,((clojure.lang.IFn)(PartialVar.getRawRoot())).invoke(SortCardsVar.getRawRoot(),state));
}
else
            {return current;
}
}
public override bool HasArity(int c) { if (c != 1) return false; return true; }
}
