/*
 * Server type enum whose members carry CommField string keys, with Unknown marked by UnknownField
 * instead.
 */
using Nornerio.CoreData.Pattern;

namespace Home
{
    public enum ServerType
    {
        [UnknownField]
        Unknown = 0,
        [CommField("server.type/bet")]
        Normal = 0,
        [CommField("server.type/ops-define")]
        OpsDefine = 1,
        [CommField("server.type/user-define")]
        UserDefine = 2,
    }
}
