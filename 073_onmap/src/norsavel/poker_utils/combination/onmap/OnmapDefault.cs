using clojure.lang;

namespace norsavel.poker_utils.combination.onmap
{
	public partial class OnmapDefault
	{
		/// <summary>
		/// Takes one num out: its count drops by one and the per-count sets follow. Removing a num
		/// the onmap does not hold throws ex-info with the onmap and the num.
		/// </summary>
		public object _remove(object num)
		{
			object previousCount = RT.get(CountByNum, num, 0L);
			if (Numbers.isZero(previousCount))
			{
				throw (System.Exception)((IFn)ExInfoVar.getRawRoot()).invoke("No such num in the onmap", RT.mapUniqueKeys(KwOnmap, this, KwNum, num));
			}
			object currentCount = ((IFn)DecVar.getRawRoot()).invoke(previousCount);
			object countByNum = Numbers.isZero(currentCount)
				? ((IFn)DissocVar.getRawRoot()).invoke(CountByNum, num)
				: ((IFn)AssocVar.getRawRoot()).invoke(CountByNum, num, currentCount);
			object numsByCount = ((IFn)UpdateOccurVar.getRawRoot()).invoke(Comparer, NumsByCount, previousCount, currentCount, num);
			return new OnmapDefault(Comparer, numsByCount, countByNum);
		}

		/// <summary>
		/// Every num as many times as it is held.
		/// </summary>
		public object _to_vec()
		{
			return ((IFn)MapcatVar.getRawRoot()).invoke(new RepeatPairFn(), CountByNum);
		}

		public int count()
		{
			return RT.count(CountByNum);
		}

		public IPersistentCollection cons(object num)
		{
			return (IPersistentCollection)Add(num);
		}

		public IPersistentCollection empty()
		{
			return new OnmapDefault(Comparer, ((IPersistentCollection)NumsByCount).empty(), PersistentArrayMap.EMPTY);
		}

		public ISeq seq()
		{
			return RT.seq(_to_vec());
		}
	}
}
