/*
 * Contract to express a receipt as an Edn value of key-value pairs.
 */
using Zalnotia;

namespace Components.TA
{
    /// <summary>
    /// 要求转换为键值对
    /// </summary>
    public interface IReceipt
    {
        Edn ToKeyValuesPair();
    }
}
