/*
 * Chooses which view of the bottom cards a caller sees. When the state asks to hide buried cards,
 * has no boss yet, and has not revealed the bottom cards, the real cards go through
 * ->unknown-cards and come back as a set. Every other case returns :bottom-cards as stored. Each
 * truthiness test follows Clojure's rule that only nil and false are false.
 */
using System;
public class BottomCardsForViewFn : clojure.lang.AFunction{
    internal static clojure.lang.Keyword BossKeyword;
    internal static clojure.lang.Keyword BottomCardsKeyword;
    internal static clojure.lang.Keyword BottomCardsRevealedKeyword;
    internal static clojure.lang.Keyword HideBuriedCardsKeyword;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var UnknownCardsConverterVar;
    internal static clojure.lang.Var SeqVar;
    static BottomCardsForViewFn(){BossKeyword = clojure.lang.Keyword.intern(null, "boss");
BottomCardsKeyword = clojure.lang.Keyword.intern(null, "bottom-cards");
BottomCardsRevealedKeyword = clojure.lang.Keyword.intern(null, "bottom-cards-revealed?");
HideBuriedCardsKeyword = clojure.lang.Keyword.intern(null, "hide-buried-cards?");
SetVar = clojure.lang.RT.var("clojure.core", "set");
NotVar = clojure.lang.RT.var("clojure.core", "not");
UnknownCardsConverterVar = clojure.lang.RT.var("nornerio.eqw.core", "->unknown-cards");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");}
public BottomCardsForViewFn(){}
public override object invoke(object state){Object hideBuried = ((clojure.lang.IFn)(HideBuriedCardsKeyword)).invoke(state);
Object hideFlag = hideBuried;
Object hidden;
// A falsy :hide-buried-cards? settles the decision at once: hidden keeps that nil or false, so the
// stored cards are returned.
if (!((hideFlag is bool)?((bool)hideFlag) : hideFlag!=null))
            {hidden = hideBuried;
}
else
            {Object boss = ((clojure.lang.IFn)(BossKeyword)).invoke(state);
bool noBoss = !((boss is bool)?((bool)boss) : boss!=null);
// Once :boss holds any truthy value the cards are shown, whatever the revealed flag says.
if (!noBoss)
            {hidden = Magic.Constants.False;
}
else
            {Object revealed = ((clojure.lang.IFn)(BottomCardsRevealedKeyword)).invoke(state);
bool notRevealed = !((revealed is bool)?((bool)revealed) : revealed!=null);
// seq makes an empty or nil :bottom-cards count as not hidden, so an empty pile comes back
// unchanged rather than as an empty set. For example, [c1 c2] with no boss and no reveal gives a
// truthy seq and therefore the masked set.
hidden = notRevealed
            ?((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((clojure.lang.IFn)(BottomCardsKeyword)).invoke(state))
            :(object)Magic.Constants.False;
}
}
return (((hidden is bool)?((bool)hidden) : hidden!=null))
            ?((clojure.lang.IFn)(SetVar.getRawRoot())).invoke(((clojure.lang.IFn)(UnknownCardsConverterVar.getRawRoot())).invoke(((clojure.lang.IFn)(BottomCardsKeyword)).invoke(state)))
            :((clojure.lang.IFn)(BottomCardsKeyword)).invoke(state);}
public override bool HasArity(int c) { if (c != 1) return false; return true; }
}
