namespace Components.Prop
{
    /// <summary>
    /// 道具预处理可能出现的错误
    /// </summary>
    public enum PropPreProcessErrorResult
    {
        /// <summary>
        /// The numbers in these comments are not the enum values; noPhone here is 0.
        /// </summary>
        noPhone,            // 无手机号 : 1
        noNickName,         // 无昵称 : 2
        noAddr,             // 无地址 : 3
        cancelScreenShot,   // 取消截图
        statusNotOk,        // 发货状态不下: 4
        propNoExist,        // 未拥有可使用道具: 5
        NicknameContainSensitiveWords // 昵称包含敏感词
    }
}
