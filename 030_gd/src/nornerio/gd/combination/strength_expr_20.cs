/// <summary>
/// The joker bomb ignores the cards and the level num. It always has level 11 and the point of :r.
/// </summary>
public class KingBombStrength : clojure.lang.AFunction {
        /// <summary>
        /// The type is bomb, the same as ordinary bombs and straight flushes, so the level alone
        /// ranks it among them. At 11 it sits above the 5.5 of a straight flush and above any
        /// ordinary bomb of ten or fewer cards. All three arguments are ignored, so any cards
        /// dispatched here produce an equal map.
        /// </summary>
        public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
            // The level is read by calling the king-bomb keyword on the levels map. A map without
            // that key would give nil as the level.
            return (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { KingBombStrength.TypeKey, KingBombStrength.BombKey, KingBombStrength.LevelKey, ((clojure.lang.IFn) KingBombStrength.KingBombKey).invoke((object) KingBombStrength.LevelsVar.getRawRoot()), KingBombStrength.PointKey, ((clojure.lang.IFn) KingBombStrength.NumToPointFn.getRawRoot()).invoke((object) KingBombStrength.RKey) });
        }
        
        /// <summary>
        /// Forwards to invokeTyped so the MultiFn and typed callers get the same result.
        /// </summary>
        public override object invoke(object combiType, object asCards, object levelNum) {
            return this.invokeTyped(combiType, asCards, levelNum);
        }
        
        /// <summary>
        /// Only three arguments are supported, the signature shared by every cards-strength method.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 3) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Interns the keywords, including :r, whose num-&gt;point value becomes the joker bomb's
        /// point.
        /// </summary>
        static KingBombStrength() {
            KingBombStrength.RKey = clojure.lang.Keyword.intern((string) null, "r");
            KingBombStrength.TypeKey = clojure.lang.Keyword.intern((string) null, "type");
            KingBombStrength.KingBombKey = clojure.lang.Keyword.intern((string) null, "king-bomb");
            KingBombStrength.LevelKey = clojure.lang.Keyword.intern((string) null, "level");
            KingBombStrength.PointKey = clojure.lang.Keyword.intern((string) null, "point");
            KingBombStrength.BombKey = clojure.lang.Keyword.intern((string) null, "bomb");
            // The var is resolved once here. Its current root is fetched each time invokeTyped
            // runs.
            KingBombStrength.NumToPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "num->point");
            // The king-bomb entry of this map supplies the level.
            KingBombStrength.LevelsVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
        }
        
        public KingBombStrength() {
        }
        
        internal static clojure.lang.Keyword RKey;
        
        internal static clojure.lang.Keyword TypeKey;
        
        internal static clojure.lang.Keyword KingBombKey;
        
        internal static clojure.lang.Keyword LevelKey;
        
        internal static clojure.lang.Keyword PointKey;
        
        internal static clojure.lang.Keyword BombKey;
        
        internal static clojure.lang.Var NumToPointFn;
        
        internal static clojure.lang.Var LevelsVar;
    }
/// <summary>
/// A pass always gives level 0 and point 0L, with no lookup of num-&gt;point.
/// </summary>
public class PassStrength : clojure.lang.AFunction {
        /// <summary>
        /// The pass keyword serves as both the type and the key into levels, so the level is 0.
        /// That places a pass above unplayable at -1 and below non-bomb at 1. No argument is read,
        /// so every pass compares the same.
        /// </summary>
        public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
            return (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { PassStrength.TypeKey, PassStrength.PassKey, PassStrength.LevelKey, ((clojure.lang.IFn) PassStrength.PassKey).invoke((object) PassStrength.LevelsVar.getRawRoot()), PassStrength.PointKey, (object) 0L });
        }
        
        /// <summary>
        /// Forwards to invokeTyped. The three arguments are passed along but never read.
        /// </summary>
        public override object invoke(object combiType, object asCards, object levelNum) {
            return this.invokeTyped(combiType, asCards, levelNum);
        }
        
        /// <summary>
        /// Only arity three is reported, matching the dispatch signature.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 3) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Only four keywords and one var are needed, because no cards or num-&gt;point are
        /// involved.
        /// </summary>
        static PassStrength() {
            PassStrength.TypeKey = clojure.lang.Keyword.intern((string) null, "type");
            PassStrength.LevelKey = clojure.lang.Keyword.intern((string) null, "level");
            PassStrength.PointKey = clojure.lang.Keyword.intern((string) null, "point");
            PassStrength.PassKey = clojure.lang.Keyword.intern((string) null, "pass");
            PassStrength.LevelsVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
        }
        
        public PassStrength() {
        }
        
        internal static clojure.lang.Keyword TypeKey;
        
        internal static clojure.lang.Keyword LevelKey;
        
        internal static clojure.lang.Keyword PointKey;
        
        /// <summary>
        /// This keyword is both the type value and the key into levels.
        /// </summary>
        internal static clojure.lang.Keyword PassKey;
        
        internal static clojure.lang.Var LevelsVar;
    }
/// <summary>
/// An unplayable combination always has level -1, the lowest, so anything played beats it. Its
/// point comes from num-&gt;point of :x.
/// </summary>
public class UnplayableStrength : clojure.lang.AFunction {
        /// <summary>
        /// None of the three arguments is read, so every unplayable result is identical. The type
        /// and the level lookup both use the unplayable keyword, and levels maps it to -1.
        /// </summary>
        public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
            // The point comes from calling num->point on :x each time, so it follows that var's
            // current root.
            return (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { UnplayableStrength.TypeKey, UnplayableStrength.UnplayableKey, UnplayableStrength.LevelKey, ((clojure.lang.IFn) UnplayableStrength.UnplayableKey).invoke((object) UnplayableStrength.LevelsVar.getRawRoot()), UnplayableStrength.PointKey, ((clojure.lang.IFn) UnplayableStrength.NumToPointFn.getRawRoot()).invoke((object) UnplayableStrength.XKey) });
        }
        
        /// <summary>
        /// Forwards to invokeTyped with the arguments unchanged.
        /// </summary>
        public override object invoke(object combiType, object asCards, object levelNum) {
            return this.invokeTyped(combiType, asCards, levelNum);
        }
        
        /// <summary>
        /// Only the three-argument call is supported, like every registered method.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 3) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// The keywords and vars are set up once. The levels and num-&gt;point roots are read on
        /// each call.
        /// </summary>
        static UnplayableStrength() {
            UnplayableStrength.TypeKey = clojure.lang.Keyword.intern((string) null, "type");
            UnplayableStrength.LevelKey = clojure.lang.Keyword.intern((string) null, "level");
            UnplayableStrength.UnplayableKey = clojure.lang.Keyword.intern((string) null, "unplayable");
            UnplayableStrength.PointKey = clojure.lang.Keyword.intern((string) null, "point");
            // This is the num passed to num->point to get the unplayable point.
            UnplayableStrength.XKey = clojure.lang.Keyword.intern((string) null, "x");
            UnplayableStrength.NumToPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "num->point");
            // This map supplies the -1 level through its unplayable entry.
            UnplayableStrength.LevelsVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
        }
        
        public UnplayableStrength() {
        }
        
        internal static clojure.lang.Keyword TypeKey;
        
        internal static clojure.lang.Keyword LevelKey;
        
        internal static clojure.lang.Keyword UnplayableKey;
        
        internal static clojure.lang.Keyword PointKey;
        
        internal static clojure.lang.Keyword XKey;
        
        internal static clojure.lang.Var NumToPointFn;
        
        internal static clojure.lang.Var LevelsVar;
    }

namespace nornerio.gd.combination {
    /// <summary>
    /// This is the last registration step. Together, steps 13 to 20 register one-same-card,
    /// many-same-card, full-house, straight, bomb, king-bomb, pass and unplayable on the dispatch.
    /// </summary>
    public static class strength_expr_20 {
        /// <summary>
        /// Registers the method for unplayable combinations. Like every registration, it expects
        /// the MultiFn from strength_expr_12 to already be bound.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "unplayable"), (clojure.lang.IFn) new UnplayableStrength());
        }
    }
}
