using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Basic
{
    /// <summary>
    /// 商品的性别类型
    /// </summary>
    public enum StoredAvatarGenderType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        Null = 0,
        
        /// <summary>
        /// 男性
        /// </summary>
        [CommField("user.avatar-gender/male", null, PullGroup.Basic)]
        Male=1,
        
        /// <summary>
        /// 女性
        /// </summary>
        [CommField("user.avatar-gender/female", null, PullGroup.Basic)]
        Female=2,

        /// <summary>
        /// A filter value only: either gender applies.
        /// </summary>
        UNLIMITED=3
    }
}
