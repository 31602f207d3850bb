/// <summary>
/// Strength of a full house. Only the num of the triple decides it; the pair is ignored.
/// </summary>
public class FullHouseStrength : clojure.lang.AFunction {
        /// <summary>
        /// Builds the strength map for a full house. The argument order matches every
        /// cards-strength method. Because only the triple decides the point, K-K-K-4-4 and
        /// K-K-K-Q-Q give equal maps.
        /// </summary>
        public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
            // Count each num and take the first one seen three times. With K-K-K-4-4 the result is
            // K. If no num occurs three times the result is nil.
            object tripleNum = ((clojure.lang.IFn) FullHouseStrength.FfirstFn.getRawRoot()).invoke(((clojure.lang.IFn) FullHouseStrength.FilterFn.getRawRoot()).invoke((object) new SecondIsThreeFn(), ((clojure.lang.IFn) FullHouseStrength.FrequenciesFn.getRawRoot()).invoke(((clojure.lang.IFn) FullHouseStrength.MapFn.getRawRoot()).invoke((object) FullHouseStrength.NumKey, asCards))));
            // Clojure = is used, so levelNum must use the same keyword form as the card nums, for
            // example :k, for the level-card branch to be taken. A nil tripleNum matches only a
            // nil levelNum.
            object isLevelCard = ((clojure.lang.IFn) FullHouseStrength.EqualFn.getRawRoot()).invoke(tripleNum, levelNum);
            // A triple of the round's level card gets level-card-point. Any other triple gets
            // num->point of its num.
            object point = (isLevelCard is bool ? (bool) isLevelCard : isLevelCard != null) ? FullHouseStrength.LevelCardPointFn.getRawRoot() : ((clojure.lang.IFn) FullHouseStrength.NumToPointFn.getRawRoot()).invoke(tripleNum);
            // The type is always full-house, whatever combiType was passed.
            return (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { FullHouseStrength.TypeKey, FullHouseStrength.FullHouseKey, FullHouseStrength.LevelKey, ((clojure.lang.IFn) FullHouseStrength.NonBombKey).invoke(FullHouseStrength.LevelsVar.getRawRoot()), FullHouseStrength.PointKey, point });
        }
        
        /// <summary>
        /// This is the untyped entry the MultiFn calls. It forwards to invokeTyped, so both paths
        /// return the same map.
        /// </summary>
        public override object invoke(object combiType, object asCards, object levelNum) {
            return this.invokeTyped(combiType, asCards, levelNum);
        }
        
        /// <summary>
        /// Only three arguments are reported as supported, the shape every cards-strength method
        /// takes.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 3) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Keywords are interned and vars are resolved once for the type. Each call reads a var's
        /// current root with getRawRoot, so rebinding num-&gt;point or level-card-point takes
        /// effect without reloading this class.
        /// </summary>
        static FullHouseStrength() {
            FullHouseStrength.FullHouseKey = clojure.lang.Keyword.intern((string) null, "full-house");
            FullHouseStrength.NumKey = clojure.lang.Keyword.intern((string) null, "num");
            FullHouseStrength.NonBombKey = clojure.lang.Keyword.intern((string) null, "non-bomb");
            FullHouseStrength.TypeKey = clojure.lang.Keyword.intern((string) null, "type");
            FullHouseStrength.LevelKey = clojure.lang.Keyword.intern((string) null, "level");
            FullHouseStrength.PointKey = clojure.lang.Keyword.intern((string) null, "point");
            FullHouseStrength.EqualFn = clojure.lang.RT.var("clojure.core", "=");
            FullHouseStrength.FilterFn = clojure.lang.RT.var("clojure.core", "filter");
            FullHouseStrength.FrequenciesFn = clojure.lang.RT.var("clojure.core", "frequencies");
            FullHouseStrength.FfirstFn = clojure.lang.RT.var("clojure.core", "ffirst");
            FullHouseStrength.MapFn = clojure.lang.RT.var("clojure.core", "map");
            FullHouseStrength.NumToPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "num->point");
            FullHouseStrength.LevelCardPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "level-card-point");
            FullHouseStrength.LevelsVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
            FullHouseStrength.SecondFn = clojure.lang.RT.var("clojure.core", "second");
        }
        
        public FullHouseStrength() {
        }
        
        /// <summary>
        /// This is the type written into every result, whatever combiType was passed.
        /// </summary>
        internal static clojure.lang.Keyword FullHouseKey;
        
        internal static clojure.lang.Keyword NumKey;
        
        internal static clojure.lang.Keyword NonBombKey;
        
        internal static clojure.lang.Keyword TypeKey;
        
        internal static clojure.lang.Keyword LevelKey;
        
        internal static clojure.lang.Keyword PointKey;
        
        internal static clojure.lang.Var EqualFn;
        
        internal static clojure.lang.Var FilterFn;
        
        internal static clojure.lang.Var FrequenciesFn;
        
        internal static clojure.lang.Var FfirstFn;
        
        internal static clojure.lang.Var MapFn;
        
        /// <summary>
        /// This maps a num keyword to its point. It is used for every triple that is not the level
        /// card.
        /// </summary>
        internal static clojure.lang.Var NumToPointFn;
        
        /// <summary>
        /// The root value of this var is itself the point. It is read with getRawRoot and is not
        /// called.
        /// </summary>
        internal static clojure.lang.Var LevelCardPointFn;
        
        /// <summary>
        /// This holds the levels map. Its :non-bomb entry, 1 as bound in strength_expr_11, is the
        /// level of every full house.
        /// </summary>
        internal static clojure.lang.Var LevelsVar;
        
        internal static clojure.lang.Var SecondFn;
    }

namespace nornerio.gd.combination {
    /// <summary>
    /// This registers BombStrength under bomb. That method's level is the card count, so a 6-card
    /// bomb outranks a straight flush at 5.5.
    /// </summary>
    public static class strength_expr_17 {
        /// <summary>
        /// Registers the method for ordinary bombs.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "bomb"), (clojure.lang.IFn) new BombStrength());
        }
    }
}
