namespace Components.Avatar
{
    /// <summary>
    /// 部件类别分类
    /// </summary>
    public enum AvatarCategory
    {
        // 注意：该部分由于表设计不合理，类型须与 AvatarProvider 中 PartList 成员下标保持严格一致
        Unknown = -1, // 含义不明确的部件类型，超越本设计的极限
        /// <summary>
        /// Values double as PartList indices, so keep this order and the 0 start. COUNT is the list
        /// length, and Unknown (-1) lies outside it.
        /// </summary>
        Eyes = 0,
        Head,
        Cloth,
        Hair,    
        Eyelashes,
        Pants,
        Decorations,
        BodyUpper,
        BodyLower,
        Shoes,
        
        COUNT,
    }
}
