using System;
using clojure.lang;

namespace norsavel.poker_utils.card
{
	public partial class PokerCard
	{
		public IPersistentMap without(Object k)
		{
			// Removing a field cannot keep the record shape, so the result is a plain map that
			// keeps the metadata; any other key is dropped from the extension map.
			if (RT.booleanCast(((IFn)ContainsVar.getRawRoot()).invoke(RT.set(SuitKeyword, NumKeyword, DeckIdKeyword, IdKeyword), k)))
				return (IPersistentMap)((IFn)DissocVar.getRawRoot()).invoke(((IFn)WithMetaVar.getRawRoot()).invoke(((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), __meta), k);
			return new PokerCard(suit, num, deckId, id, __meta, ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(__extmap, k)));
		}
		public ISeq seq()
		{
			return (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)ConcatVar.getRawRoot()).invoke(RT.vector(MapEntry.create(SuitKeyword, suit), MapEntry.create(NumKeyword, num), MapEntry.create(DeckIdKeyword, deckId), MapEntry.create(IdKeyword, id)), __extmap));
		}
		public Object datafy()
		{
			return RT.mapUniqueKeys(SuitKeyword, suit, NumKeyword, num, DeckIdKeyword, deckId, IdKeyword, id);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new RecordEnumerable(this, RT.vector(SuitKeyword, NumKeyword, DeckIdKeyword, IdKeyword), RT.iter(__extmap)).GetEnumerator();
		}
	}
}
