namespace Components.Avatar
{
    /// <summary>
    /// 角色类型
    /// </summary>
    public enum AvatarCharacter
    {
        /// <summary>
        /// Unknown is 0, so an unset value reads as unknown.
        /// </summary>
        Unknown = 0, // 含义不明确的角色类型，超越本设计的极限
        femaleGeneric = 1,
        maleGeneric = 2,
    }
}
