/// <summary>
/// Strength of straights and straight flushes.
/// </summary>
public class StraightStrength : clojure.lang.AFunction {
        /// <summary>
        /// Computes strength for both straight and straight-flush, which the dispatcher folds into
        /// this one method. levelNum is never read, so a level card inside a straight counts at its
        /// plain num-&gt;point value. For example, 10-J-Q-K-A gets the ace's point, while A-2-3-4-5
        /// gets the point of 5.
        /// </summary>
        public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
            // Duplicate nums are dropped before taking the maximum.
            object nums = ((clojure.lang.IFn) StraightStrength.SetFn.getRawRoot()).invoke(((clojure.lang.IFn) StraightStrength.MapFn.getRawRoot()).invoke((object) StraightStrength.NumKey, asCards));
            // maxPoint is worked out in every case but is used only when the straight is not
            // ace-low.
            object maxPoint = ((clojure.lang.IFn) StraightStrength.ApplyFn.getRawRoot()).invoke(StraightStrength.MaxFn.getRawRoot(), ((clojure.lang.IFn) StraightStrength.MapFn.getRawRoot()).invoke(StraightStrength.NumToPointFn.getRawRoot(), nums));
            // The set is called as a function and returns the member or nil, so hasAce is truthy
            // only when :a is present.
            object hasAce = ((clojure.lang.IFn) nums).invoke((object) StraightStrength.AKey);
            // Any straight that holds both an ace and a 2 is treated as A-2-3-4-5.
            object hasAceAndTwo = (hasAce is bool ? (bool) hasAce : hasAce != null) ? ((clojure.lang.IFn) nums).invoke((object) StraightStrength.TwoKey) : hasAce;
            // An ace-low straight is worth the point of 5, its top card. In that case neither the
            // ace's high point nor the level card applies.
            object point = (hasAceAndTwo is bool ? (bool) hasAceAndTwo : hasAceAndTwo != null) ? ((clojure.lang.IFn) StraightStrength.NumToPointFn.getRawRoot()).invoke((object) StraightStrength.FiveKey) : maxPoint;
            // Anything that is not exactly straight reaches here as a straight flush.
            object isStraight = ((clojure.lang.IFn) StraightStrength.EqualFn.getRawRoot()).invoke(combiType, (object) StraightStrength.StraightKey);
            // A plain straight is a non-bomb. A straight flush is returned with type bomb and
            // level 5.5, which places it between 5-card and 6-card bombs.
            return (isStraight is bool ? (bool) isStraight : isStraight != null)
                ? (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { StraightStrength.TypeKey, StraightStrength.StraightKey, StraightStrength.LevelKey, ((clojure.lang.IFn) StraightStrength.NonBombKey).invoke(StraightStrength.LevelsVar.getRawRoot()), StraightStrength.PointKey, point })
                : (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { StraightStrength.TypeKey, StraightStrength.BombKey, StraightStrength.LevelKey, ((clojure.lang.IFn) StraightStrength.StraightFlushKey).invoke(StraightStrength.LevelsVar.getRawRoot()), StraightStrength.PointKey, point });
        }
        
        /// <summary>
        /// Forwards to invokeTyped. The MultiFn calls this overload with the original three
        /// arguments, including the unfolded combiType.
        /// </summary>
        public override object invoke(object combiType, object asCards, object levelNum) {
            return this.invokeTyped(combiType, asCards, levelNum);
        }
        
        /// <summary>
        /// Only arity three is reported, matching the cards-strength dispatch signature.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 3) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Interns the keywords and resolves the vars the method needs. The var roots are read at
        /// call time, not here.
        /// </summary>
        static StraightStrength() {
            StraightStrength.NumKey = clojure.lang.Keyword.intern((string) null, "num");
            StraightStrength.NonBombKey = clojure.lang.Keyword.intern((string) null, "non-bomb");
            StraightStrength.TypeKey = clojure.lang.Keyword.intern((string) null, "type");
            StraightStrength.StraightFlushKey = clojure.lang.Keyword.intern((string) null, "straight-flush");
            StraightStrength.LevelKey = clojure.lang.Keyword.intern((string) null, "level");
            StraightStrength.StraightKey = clojure.lang.Keyword.intern((string) null, "straight");
            StraightStrength.TwoKey = clojure.lang.Keyword.intern((string) null, "2");
            // The point of an ace-low straight is taken from this num, whatever the highest num in
            // the set is.
            StraightStrength.FiveKey = clojure.lang.Keyword.intern((string) null, "5");
            StraightStrength.PointKey = clojure.lang.Keyword.intern((string) null, "point");
            StraightStrength.AKey = clojure.lang.Keyword.intern((string) null, "a");
            // This is the type given to a straight flush result, so it is ranked among bombs by
            // its level.
            StraightStrength.BombKey = clojure.lang.Keyword.intern((string) null, "bomb");
            StraightStrength.EqualFn = clojure.lang.RT.var("clojure.core", "=");
            StraightStrength.SetFn = clojure.lang.RT.var("clojure.core", "set");
            StraightStrength.MaxFn = clojure.lang.RT.var("clojure.core", "max");
            StraightStrength.MapFn = clojure.lang.RT.var("clojure.core", "map");
            StraightStrength.NumToPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "num->point");
            StraightStrength.ApplyFn = clojure.lang.RT.var("clojure.core", "apply");
            // This map supplies both the non-bomb level for plain straights and the straight-flush
            // level, 5.5.
            StraightStrength.LevelsVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
        }
        
        public StraightStrength() {
        }
        
        internal static clojure.lang.Keyword NumKey;
        
        internal static clojure.lang.Keyword NonBombKey;
        
        internal static clojure.lang.Keyword TypeKey;
        
        /// <summary>
        /// This keyword is used only to look up the level in levels. It never appears as a result
        /// type.
        /// </summary>
        internal static clojure.lang.Keyword StraightFlushKey;
        
        internal static clojure.lang.Keyword LevelKey;
        
        internal static clojure.lang.Keyword StraightKey;
        
        internal static clojure.lang.Keyword TwoKey;
        
        internal static clojure.lang.Keyword FiveKey;
        
        internal static clojure.lang.Keyword PointKey;
        
        internal static clojure.lang.Keyword AKey;
        
        internal static clojure.lang.Keyword BombKey;
        
        internal static clojure.lang.Var EqualFn;
        
        internal static clojure.lang.Var SetFn;
        
        internal static clojure.lang.Var MaxFn;
        
        internal static clojure.lang.Var MapFn;
        
        internal static clojure.lang.Var NumToPointFn;
        
        internal static clojure.lang.Var ApplyFn;
        
        internal static clojure.lang.Var LevelsVar;
    }

namespace nornerio.gd.combination {
    /// <summary>
    /// This registers KingBombStrength under king-bomb. That method's level, 11 from levels, is the
    /// largest value in that map.
    /// </summary>
    public static class strength_expr_18 {
        /// <summary>
        /// Registers the method for the joker bomb.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "king-bomb"), (clojure.lang.IFn) new KingBombStrength());
        }
    }
}
