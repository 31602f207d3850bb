namespace DDZ.Model
{
    /// <summary>
    /// 抢分状态
    /// </summary>
    public enum AskScoreState
    {
        /// <summary>
        /// NotStart is zero, the default before score grabbing begins.
        /// </summary>
        NotStart, //还没开始
        NotSelected, //还没选择
        Selected,  //已选择
        Over //抢分结束
    }
}
