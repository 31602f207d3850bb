/*
 * Record lists: recent, collected, or received from others.
 */
namespace Components.GameRecord
{
    public enum RecordType
    {
        Recent,
        Collected,
        FromOther,
    }
}
