/*
 * Gives the pull patterns for user property data: either the full attribute-driven pattern, or a
 * fixed pattern that holds only the user name.
 */
using Nornerio.CoreData.User;
using Zalnotia;
using System.Diagnostics.CodeAnalysis;

namespace Nornerio.CoreData.Pattern.Extends.User
{
    /// <summary>
    ///     用户数据约束
    /// </summary>
    public static class UserPullPattern
    {
        #region UserPropInfo

        [ExcludeFromCodeCoverage]
        public static Edn UserPropInfoAllKeysToPull()
        {
            return EdnHelper.GeneratePullStr<UserPropInfo>(true);
        }

        /// <summary>
        /// Hand-written rather than generated: the vector holds only the user/name keyword.
        /// </summary>
        public static Edn UserPropInfoAllKeysToPullAsSimpleOwner()
        {
            return EdnHelper.KwVector(
                "user/name"
            );
        }

        #endregion
    }
}
