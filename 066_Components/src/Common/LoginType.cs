/*
 * Login methods numbered by position, so Official is 0 and Visitor 9.
 */
using Nornerio.CoreData.Pattern;

namespace Common
{
    public enum LoginType
    {
        Official,
        WeChat,
        Apple,
        HuaWei,
        Phone,
        Xiaomi,
        QQ,
        Qihoo360,
        Oppo,
        Visitor,
    }
}
