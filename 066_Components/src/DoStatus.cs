public enum DoStatus
{
    /// <summary>
    /// 不存在任务，没有目标
    /// </summary>
    None = 0,

    /// <summary>
    /// 待做的任务，需要玩家确认一次才能开始完成任务
    /// </summary>
    Todo = 1,

    /// <summary>
    /// 正在做的任务
    /// </summary>
    Doing = 2,

    /// <summary>
    /// 任务失败，不能领取任务奖励
    /// </summary>
    Fail = 3,

    /// <summary>
    /// 任务成功，可以领取奖励
    /// </summary>
    Done = 4,
}
