using System;
using clojure.lang;

namespace norsavel.big_two.combination
{
    public partial class BTCombination
    {
        /// <summary>
        /// The type the cards make: of the types for their count, the strongest (last) whose :f-all
        /// finds the cards exactly once (no cards: the pass). A hidden card, or cards that make no
        /// type (a whole hand) have none: nil, which no rule counts as beating anything.
        /// </summary>
        public object _type()
        {
            if (RT.booleanCast(((IFn)SomeVar.getRawRoot()).invoke(UnknownCardVar.getRawRoot(), this.cards)))
                return null;
            object table = ((IFn)TypeTableVar.getRawRoot()).invoke(this);
            object found = null;
            for (ISeq s = RT.seq(RT.get(((IFn)CntTypeVar.getRawRoot()).invoke(table), (long)RT.count(this.cards))); s != null; s = s.next())
                if (RT.count(((IFn)OfTypeVar.getRawRoot()).invoke(this.cards, table, NameKey.invoke(s.first()))) == 1)
                    found = s.first();
            return found;
        }

        /// <summary>
        /// The card that ranks the combination within its type: the highest card of the num
        /// num-rank picks from the onmap of the nums, ordered by the type's :num-map or
        /// num-map-2-best.
        /// </summary>
        public object _rank(object type)
        {
            object numMap = RT.get(type, NumMapKey) ?? RT.var("norsavel.big-two.combination.rank", "num-map-2-best").getRawRoot();
            object num = ((IFn)NumRankVar.getRawRoot()).invoke(NameKey.invoke(type), ((IFn)CardsToOnmapVar.getRawRoot()).invoke(this.cards, numMap));
            MatchesNum matches = new MatchesNum();
            matches.expected = num;
            return ((IFn)LastVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(matches, this.cards));
        }

        /// <summary>
        /// Where the combination falls in the 0 to 100 strength scale: its type's :f-strength over
        /// the ranking card's place in the type's range. A pass, with no card, is 0.
        /// </summary>
        public object _strength(object type)
        {
            if (RT.seq(this.cards) == null)
                return 0.0;
            object score = ((IFn)RT.var("norsavel.big-two.combination.strength", "card-strength").getRawRoot()).invoke(
                RT.var("norsavel.big-two.combination.rank", "num-map-2-best").getRawRoot(),
                RT.var("norsavel.big-two.combination.rank", "suit-map-dchs").getRawRoot(),
                NameKey.invoke(type),
                _rank(type));
            object fStrength = RT.get(type, FStrengthKey);
            return fStrength == null ? score : ((IFn)fStrength).invoke(score);
        }

        /// <summary>
        /// The hand without the cards of x (a combination or cards), by card id.
        /// </summary>
        public object _minus(object x)
        {
            object other = x is IPersistentMap ? CardsKey.invoke(x) : x;
            return new BTCombination(this.TypesDef, ((IFn)CardsMinusVar.getRawRoot()).invoke(this.cards, other), this.__meta, this.__extmap);
        }

        /// <summary>
        /// Taking a basis key away leaves a plain map; any other key leaves the extension map.
        /// </summary>
        public IPersistentMap without(object k)
        {
            if (RT.booleanCast(((IFn)ContainsVar.getRawRoot()).invoke(RT.set(TypesDefKey, CardsKey), k)))
                return (IPersistentMap)((IFn)DissocVar.getRawRoot()).invoke(((IFn)WithMetaVar.getRawRoot()).invoke(((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), this.__meta), k);
            return new BTCombination(this.TypesDef, this.cards, this.__meta, ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(this.__extmap, k)));
        }

        public object datafy()
        {
            return RT.mapUniqueKeys(TypesDefKey, this.TypesDef, CardsKey, ((IFn)RT.var("clojure.core", "mapv").getRawRoot()).invoke(DatafyVar.getRawRoot(), this.cards));
        }
    }
}
