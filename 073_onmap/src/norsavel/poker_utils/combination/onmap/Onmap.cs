/*
 * Onmap contract of seven members that take and return object. Several share names with vars used
 * elsewhere, such as _remove and -remove.
 */
namespace norsavel.poker_utils.combination.onmap
{
    public interface Onmap
    {
        object Add(object p0);
        object _remove(object p0);
        object _to_vec();
        object _occurrences();
        object _nums_equal(object p0);
        object _sorted(object p0, object p1);
        object _highest_num();
    }
}
