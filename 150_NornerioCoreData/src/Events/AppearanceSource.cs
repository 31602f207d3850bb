/*
 * Names where an appearance used in appearance events comes from, and pairs each source with an
 * "appearance.source/..." key; Default carries both UnknownField and its own key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events
{
    /// <summary>表象来源，用于表象系列事件中。</summary>
    public enum AppearanceSource
    {
        [UnknownField][CommField("appearance.source/default")]
        Default = 0,

        /// <summary>表象库中的表象。</summary>
        [CommField("appearance.source/seed")]
        Seed = 1,

        /// <summary>某个种子收藏的表象。</summary>
        [CommField("appearance.source/seed-appearance")]
        SeedAppearance = 2,
    }
}
