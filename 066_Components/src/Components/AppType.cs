/*
 * Service categories, each mapped by CommField to a lowercase text id; values are positional from
 * NORNERIO = 0, so reordering members changes their numbers.
 */
using Nornerio.CoreData.Pattern;

namespace Components
{
    /// <summary>
    /// 微服分类，主要是为了区分是否维护状态
    /// </summary>
    public enum AppType
    {
        [CommField("nornerio")] NORNERIO,
        [CommField("ltddz")] LTDDZ,
        [CommField("nornerio-hxly")] NORNERIO_HXLY,
        [CommField("nornerio-cdd")] NORNERIO_CDD,
        [CommField("nornerio-sdh")] NORNERIO_SDH,
        [CommField("nornerio-welbeno")] NORNERIO_WELBENO,
        [CommField("nornerio-hebian")] NORNERIO_HEBIAN,
    }
}
