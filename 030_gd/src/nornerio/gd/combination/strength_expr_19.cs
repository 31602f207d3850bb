/// <summary>
/// Computes the strength of a bomb. Its :level is the number of cards, and its :point is either the
/// level-card-point value or the highest num-&gt;point among the cards. The :type is always :bomb,
/// whatever combiType was passed in. strength_expr_19.eval registers PassStrength, not this class,
/// under the pass dispatch value.
/// </summary>
public class BombStrength : clojure.lang.AFunction {
        public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
            // RT.count gives the card count that becomes :level, so a five-card bomb has level 5
            // and a four-card bomb has level 4.
            int cardCount = clojure.lang.RT.count(asCards);
            // nums is the set of distinct :num values and is used only for the level-card check.
            object nums = ((clojure.lang.IFn) BombStrength.SetFn.getRawRoot()).invoke(((clojure.lang.IFn) BombStrength.MapFn.getRawRoot()).invoke((object) BombStrength.NumKey, asCards));
            // Points are taken over all cards with duplicates kept, which gives the same maximum
            // as taking them over distinct nums. asCards must not be empty for apply max.
            object maxPoint = ((clojure.lang.IFn) BombStrength.ApplyFn.getRawRoot()).invoke(BombStrength.MaxFn.getRawRoot(), ((clojure.lang.IFn) BombStrength.MapFn.getRawRoot()).invoke(BombStrength.NumToPointFn.getRawRoot(), ((clojure.lang.IFn) BombStrength.MapFn.getRawRoot()).invoke((object) BombStrength.NumKey, asCards)));
            // first of a set picks one element in the set's own order. When all cards share one
            // num, as four :7 cards giving #{:7}, that num is what gets compared with levelNum.
            object isLevelCard = ((clojure.lang.IFn) BombStrength.EqualFn.getRawRoot()).invoke(((clojure.lang.IFn) BombStrength.FirstFn.getRawRoot()).invoke(nums), levelNum);
            // For a level-card bomb, the root value of level-card-point is used without being
            // called. Otherwise the maximum point stands, so :7 with level :2 gives num->point of
            // :7.
            object point = (isLevelCard is bool ? (bool) isLevelCard : isLevelCard != null) ? BombStrength.LevelCardPointFn.getRawRoot() : maxPoint;
            // cardCount is boxed as an int, so :level holds an Int32 rather than a Clojure long.
            return (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { BombStrength.TypeKey, BombStrength.BombKey, BombStrength.LevelKey, (object) cardCount, BombStrength.PointKey, point });
        }
        
        public override object invoke(object combiType, object asCards, object levelNum) {
            return this.invokeTyped(combiType, asCards, levelNum);
        }
        
        public override bool HasArity(int arity) {
            if (arity != 3) {
                return false;
            }
            return true;
        }
        
        static BombStrength() {
            BombStrength.NumKey = clojure.lang.Keyword.intern((string) null, "num");
            BombStrength.TypeKey = clojure.lang.Keyword.intern((string) null, "type");
            BombStrength.LevelKey = clojure.lang.Keyword.intern((string) null, "level");
            BombStrength.PointKey = clojure.lang.Keyword.intern((string) null, "point");
            BombStrength.BombKey = clojure.lang.Keyword.intern((string) null, "bomb");
            BombStrength.EqualFn = clojure.lang.RT.var("clojure.core", "=");
            BombStrength.SetFn = clojure.lang.RT.var("clojure.core", "set");
            BombStrength.CountFn = clojure.lang.RT.var("clojure.core", "count");
            BombStrength.MaxFn = clojure.lang.RT.var("clojure.core", "max");
            BombStrength.MapFn = clojure.lang.RT.var("clojure.core", "map");
            BombStrength.NumToPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "num->point");
            BombStrength.ApplyFn = clojure.lang.RT.var("clojure.core", "apply");
            BombStrength.LevelCardPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "level-card-point");
            BombStrength.FirstFn = clojure.lang.RT.var("clojure.core", "first");
        }
        
        public BombStrength() {
        }
        
        internal static clojure.lang.Keyword NumKey;
        
        internal static clojure.lang.Keyword TypeKey;
        
        internal static clojure.lang.Keyword LevelKey;
        
        internal static clojure.lang.Keyword PointKey;
        
        internal static clojure.lang.Keyword BombKey;
        
        internal static clojure.lang.Var EqualFn;
        
        internal static clojure.lang.Var SetFn;
        
        internal static clojure.lang.Var CountFn;
        
        internal static clojure.lang.Var MaxFn;
        
        internal static clojure.lang.Var MapFn;
        
        internal static clojure.lang.Var NumToPointFn;
        
        internal static clojure.lang.Var ApplyFn;
        
        internal static clojure.lang.Var LevelCardPointFn;
        
        internal static clojure.lang.Var FirstFn;
    }

namespace nornerio.gd.combination {
    /// <summary>
    /// Relies on strength_expr_12.eval having already bound cards-strength to a MultiFn.
    /// </summary>
    public static class strength_expr_19 {
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "pass"), (clojure.lang.IFn) new PassStrength());
        }
    }
}
